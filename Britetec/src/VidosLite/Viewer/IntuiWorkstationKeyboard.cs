using System;
namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// This class represents a standalone Intuilink workstation keyboard that is connected by port or network to MitaLia.
    /// </summary>
    internal class IntuiWorkstationKeyboard
    {

        private IntuiKeyboardMsgPollThread m_kbMsgPollThread;
        
        protected IIntuiKeyboardDriver m_keyboardDriver;

        // fields for IDisposable
        protected bool m_disposed = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public IntuiWorkstationKeyboard(IIntuiKeyboardDriver keyboardDriver)
        {
            m_keyboardDriver = keyboardDriver;
        }

        /// <summary>
        /// Creates an new Intuilink workstation keyboard, opens the serial port and if driver initialisation is ok the polling threads.
        /// </summary>
        /// <param name="keyboardHandler"></param>
        /// <returns>Returns the IntuiWorkstationKeyboard object reference</returns>
        public static IntuiWorkstationKeyboard Create(IntuiKeyboardHandler keyboardHandler)
        {
            // Wiring order: the sender feeds the driver, and the poll thread needs both plus the
            // handler to read the port.
            IntuiWorkstationMsgSender msgSender =
                    new IntuiWorkstationMsgSender(keyboardHandler, c_responseTimeoutMilliSecs);

            IntuiKeyboardDriver keyboardDriver = new IntuiKeyboardDriver(msgSender,
                    keyboardHandler.IpMatrixController);

            IntuiWorkstationKeyboard intuilinkWkb = new IntuiWorkstationKeyboard(keyboardDriver);

            intuilinkWkb.m_kbMsgPollThread = new IntuiKeyboardMsgPollThread(msgSender,
                  keyboardHandler, keyboardDriver, c_communicationThreadWaitTime);

            // Polling starts before the caller gets the object, so keyboard input may arrive
            // immediately.
            intuilinkWkb.m_kbMsgPollThread.Start();

            return intuilinkWkb;
        }

        ///<summary>
        /// Gate for component software to send goal keyboard status and data to the keyboard.
        ///</summary>
        /// <param name="msg">IntuiKeyboardMessage represents the goal keyboard content</param>
        public void SendMessageToKbd(IntuiKeyboardMsg msg)
        {
            m_keyboardDriver.SendMessage(msg);
        }

        /// <summary>
        /// Stops the poll thread only when disposing; m_disposed is set in finally so a throwing
        /// Stop is not repeated.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                try
                {
                    if (disposing)
                    {
                        // Stop waits at most twice the idle time, so the thread may still be
                        // ending afterwards.
                        if (m_kbMsgPollThread != null)
                        {
                            m_kbMsgPollThread.Stop();
                            m_kbMsgPollThread = null;
                        }
                    }
                }
                finally
                {
                    m_disposed = true;
                }
            }
        }

        public void UpdateKeyboardPassword()
        {
            if (m_keyboardDriver != null)
            m_keyboardDriver.UpdateKeyboardPassword();
        }

        public void UpdateKeyboardTimeout()
        {
            if (m_keyboardDriver != null)
            m_keyboardDriver.UpdateKeyboardTimeout();
        }

        private const int c_keyboardInputTimeout = 5000; // timeout for keyboard input mode, five seconds
        /// <summary>
        /// Base reply wait per try; the sender adds this amount again for each retry.
        /// </summary>
        private const int c_responseTimeoutMilliSecs = 250;  // milli seconds
        /// <summary>
        /// Idle time between polls; it also bounds the stop join to 40 ms.
        /// </summary>
        private const int c_communicationThreadWaitTime = 20;   // milliseconds long to idle in communication thread.
    }
}
