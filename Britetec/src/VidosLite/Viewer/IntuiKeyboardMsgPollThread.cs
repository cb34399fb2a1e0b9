/*
 * Runs a background loop that reads whatever the serial port holds every m_idleTime milliseconds
 * until stopped. In transparent data mode the bytes go straight to native code with the one-based
 * keyboard number. Otherwise they are buffered in a parser and each complete frame is dispatched:
 * handshakes are acknowledged through the sender, and responses and keyboard events go to the
 * driver. Start works only from Init and Stop only from Started, so an instance runs at most once.
 */
using System.Threading;
using System.Runtime.CompilerServices;
using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
    public class IntuiKeyboardMsgPollThread
    {
        public enum State { Init, Started, Stopped };

        public IntuiKeyboardMsgPollThread.State ActualState
        {
            get;private set;
        }

        private readonly IIntuiKeyboardDriver m_kbEventHandler;
        private readonly IntuiKeyboardHandler m_keyboardHandler;
        private readonly IntuiWorkstationMsgSender m_msgSender;
        
        private readonly int m_idleTime = 0;
        private Thread m_workerThread = null;
        private readonly ManualResetEvent m_stopEvent = new ManualResetEvent(false);

        public IntuiKeyboardMsgPollThread(IntuiWorkstationMsgSender msgSender,
            IntuiKeyboardHandler keyboardHandler, IIntuiKeyboardDriver kbEventHandler, int idleTime)
        {
            m_msgSender = msgSender;
            m_idleTime = idleTime;
            m_keyboardHandler = keyboardHandler;
            m_kbEventHandler = kbEventHandler;
            ActualState = State.Init;
        }

        
        private void ThreadLoop()
        {
            KeyboardMsgParser msgParser = new KeyboardMsgParser();
            // WaitOne serves as both the idle delay and the stop check; it returns true once Stop
            // sets the event.
            while (!m_stopEvent.WaitOne(m_idleTime, false))
            {
                // waits for messages from workstation keyboard
                byte[] readData = m_keyboardHandler.ReadSerialData();
                
                // Bytes read in transparent mode bypass the parser entirely.
                if (m_keyboardHandler.TransparentDataMode())
                {
                    if (readData != null) IntuiKeyboardHandler.FireTransparentDataReceived(readData, (ushort)(m_keyboardHandler.IndexZeroBased + 1));
                }
                else
                {
                    msgParser.AddNewData(readData);
                    // processes the keyboard messages
                    IntuiKeyboardMsg kbMsg = msgParser.GetNextMessage();
                    while (kbMsg != null)
                    {
                        if (kbMsg.IsHandshake)
                        {
                            m_msgSender.SendHandshakeAck();
                        }
                        else if (kbMsg.IsResponse)
                        {
                            m_kbEventHandler.OnResponse(kbMsg);
                        }
                        else
                        {
                            if (kbMsg.IsKeyboardEvent)
                                m_kbEventHandler.OnKeyboardEvent(kbMsg);
                            // Between events the stop flag is polled without waiting, so Stop
                            // isn't held up by a long backlog of messages.
                            if (m_stopEvent.WaitOne(0, false))
                                break;
                        }
                        kbMsg = msgParser.GetNextMessage();
                    }
                }

            }
        }

        public void Start()
        {
            if (ActualState == State.Init)
            {
                m_workerThread = new Thread(ThreadLoop);
                m_workerThread.Name = "KeyboardMsgPollThread";
                m_workerThread.IsBackground = true;
                m_workerThread.Start();
                ActualState = IntuiKeyboardMsgPollThread.State.Started;
            }
        }

        public void Stop()
        {
            if (ActualState == State.Started)
            {
                m_stopEvent.Set();
                // Waits at most twice the idle time; the state becomes Stopped even if the thread
                // hasn't ended by then.
                m_workerThread.Join(m_idleTime * 2); // Wait
                ActualState = State.Stopped;
            }
        }
    }
}
