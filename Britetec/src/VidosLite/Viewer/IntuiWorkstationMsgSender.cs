using System;
using System.Threading;
using System.Collections.Generic;


using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Implements the communcation with the workstation keyboard via the keyboard handler.
    /// The handler uses the serial port for communication with the keyboard.
    /// The class stores the submitted messages in a queue and send one by one to the keyboard.
    /// It waits for a potential expected response before sending the next message to the keyboard.
    /// </summary>
    public class IntuiWorkstationMsgSender
    {
        /// <summary>
        /// Set by the driver when a reply arrives; the sender waits on it after each message that
        /// expects a response.
        /// </summary>
        public AutoResetEvent ResponseEvent { get; private set; }

        public bool TerminalMode
        {           
            // When false, Send drops messages; handshake acks bypass this check.
            set;get;
        }

        public KeyboardHandler IntuiKbdHandler
        {
            get { return m_intuiKeyboardHandler;  }
        }

        private readonly IntuiKeyboardHandler m_intuiKeyboardHandler;
        private readonly int m_responseTimeoutMilliSecs;
        private IAsyncResult m_asyncResult;
        private readonly Queue<IntuiKeyboardMsg> m_kbMessages = new Queue<IntuiKeyboardMsg>();
        private readonly object m_synchObject = new object();
        private readonly Action<IntuiKeyboardMsg> m_kbMsgActionDelegate;

        private readonly IntuiKeyboardMsg m_handshakeAck;

        /// <summary>
        /// One first attempt plus three retries.
        /// </summary>
        private const int c_maxTries = 4;

        /// <summary>
        /// Constructor
        /// </summary>
        public IntuiWorkstationMsgSender(IntuiKeyboardHandler intuiKeyboardHandler,
            int responseTimeoutMilliSecs)
        {
            m_intuiKeyboardHandler = intuiKeyboardHandler;
            m_responseTimeoutMilliSecs = responseTimeoutMilliSecs;
            m_handshakeAck =
                new IntuiKeyboardMsg(IntuiKeyboardMsg.MsgType.NoOperationR).Append(0);
            ResponseEvent = new AutoResetEvent(false);
            m_kbMsgActionDelegate = SendKbMessages;
            m_asyncResult = null;
            TerminalMode = false;
        }

        // adds the message to message queue and sends it to keyboard if possible:
        // begin sent if m_asyncResult is null or already finished
        public void Send(IntuiKeyboardMsg msg)
        {
            // Null messages and anything sent outside terminal mode are silently discarded.
            if (msg == null || !TerminalMode)
                return;
            AddMessage(msg);
        }

        public void SendHandshakeAck()
        {
            AddMessage(m_handshakeAck);
        }

        /// <summary>
        /// At most one send runs at a time: either a new async send starts or the message waits in
        /// the queue, chained by CmdCompleted.
        /// </summary>
        private void AddMessage(IntuiKeyboardMsg msg)
        {
            lock (m_synchObject)
            {

                // Null means no send is in flight; CmdCompleted resets it once the queue drains.
                if (m_asyncResult == null) // first time
                {
                    // Start action delegation with callback when finished.
                    m_asyncResult = m_kbMsgActionDelegate.BeginInvoke(msg, CmdCompleted, null);
                }
                else
                {
                    // Queue the message, the async action is currently running.
                    // The queue is needed since sent messages from the remote client should also be executed.
                    m_kbMessages.Enqueue(msg);
                }
            }
        }

        // Callback at after the async call is completed by m_kbMsgActionDelegate,
        // sends next message in the queue if present, otherwise concludes
        private void CmdCompleted(IAsyncResult asResult)
        {
            // Runs on the pool thread after each send and starts the next queued message under the
            // same lock as AddMessage, so no message is stranded.
            lock (m_synchObject)
            {
                if (m_kbMessages.Count > 0)
                {
                    IntuiKeyboardMsg kbMsg = m_kbMessages.Dequeue();
                    m_asyncResult = m_kbMsgActionDelegate.BeginInvoke(kbMsg, CmdCompleted, null);
                }
                else
                {
                    m_asyncResult = null;
                }
            }
        }

        // Action delegate, sends a message to the keyboard, 
        // tries to communicate with the keyboard with m_responseTimeoutMilliSecs response timeout
        // the action will start in a different thread for each new messsage
        private void SendKbMessages(IntuiKeyboardMsg keyboardMsg)
        {
            // The frame and checksum are computed here, at send time, after all Appends.
            keyboardMsg.CalcFrame();

            if (keyboardMsg.HasResponse)
            {
                // Reset before writing so a stale signal from an earlier reply is not taken as
                // this message's answer.
                ResponseEvent.Reset();
            }

            int timeOutMilliSecs = m_responseTimeoutMilliSecs;

            // A failed write uses up a try without waiting.
            for (int tryCounter = 1; tryCounter <= c_maxTries; tryCounter++)
            {
                if (!WriteSerialData(keyboardMsg))
                {
                    continue;
                }
                if (keyboardMsg.HasResponse)
                {
                    bool responseReceived = ResponseEvent.WaitOne(timeOutMilliSecs, false);
                    if (!responseReceived)
                    {
                        string warning = string.Format("{0}msec response timeout for workstation keyboard, msg[{1}], try({2})",
                            timeOutMilliSecs, keyboardMsg, tryCounter);
                        if (tryCounter == c_maxTries)
                        {
                            Console.WriteLine("Error: " + warning);
                            // After the last timeout the message is dropped and the queue
                            // continues.
                            return;
                        }
                        Console.WriteLine("Warning: " + warning);
                        // Each retry waits one period longer: with 250 ms the waits are 250, 500,
                        // 750, 1000 ms.
                        timeOutMilliSecs += m_responseTimeoutMilliSecs; // one more timeout period for one more chance
                    }
                    else
                    {
                        break;
                    }                    
                }
                else
                {
                    break;
                }
            }
        }

        // Writes data to the keyboard handler, notes any exception and returns true for successfully written messages
        private bool WriteSerialData(IntuiKeyboardMsg keyboardMsg)
        {
            try
            {
                // In transparent mode nothing is written, yet true is returned so the sender does
                // not retry.
                if (!m_intuiKeyboardHandler.TransparentDataMode())
                    m_intuiKeyboardHandler.WriteSerialData(keyboardMsg.GetRawMessage, 0, keyboardMsg.RawMessageLength);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Warning! Keyboard message : {0}", keyboardMsg);
                Console.WriteLine("Error! Sending message to keyboard failed", ex);        
                return false;
            }
            return true;
        }
    }
}
