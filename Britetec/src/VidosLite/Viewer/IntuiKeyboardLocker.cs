/*
 * Runs the PIN lock for a workstation keyboard. While locked, digit keys build a PIN that Enter
 * compares with m_pin; while unlocked, key presses and joystick moves reset m_lockCounter. The
 * lock and unlock handlers switch the shared keyboard state to Locked and back to the state saved
 * before locking. Messages are acted on only while the sender is in terminal mode, except
 * TerminalModeExited, which clears that flag.
 */
using System.Timers;


namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Process keyboard locker action
    /// </summary>
    internal class IntuiKeyboardLocker : KeyboardLocker
    {
        /// <summary>
        /// Added to the status line once per accepted digit in place of the digit itself.
        /// </summary>
        const char c_passwordChar = '\u0095';

        protected IntuiKeyboardState m_kbdState;
        protected readonly IntuiWorkstationMsgSender m_msgSender;
        /// <summary>
        /// State restored on unlock; MainMenu until the first lock.
        /// </summary>
        protected IntuiKeyboardState.IntuiState m_previousState;

        /// <summary>
        /// Constructor
        /// </summary>
        public IntuiKeyboardLocker(IntuiKeyboardState kbdState, IntuiWorkstationMsgSender msgSender)
            :base("", DefaultTimeoutMs)
        {
            m_kbdState = kbdState;
            m_msgSender = msgSender;
            m_previousState = IntuiKeyboardState.IntuiState.MainMenu;

            OnLock += HandleLockAction;
            OnUnlock += HandleUnlockAction;
        }

        /// <summary>
        /// Returns true only for key presses consumed as PIN input while locked.
        /// </summary>
        public bool Process(IntuiKeyboardMsg kbMsg)
        {
            bool used = false;
            switch (kbMsg.MessageId)
            {
                case IntuiKeyboardMsg.MsgType.KeyPress:

                    if (m_msgSender.TerminalMode)
                    {
                        if (IsLocked())
                        {
                            byte data = kbMsg.GetDataByte(0);
                            int value = -1;
                            used = true;
                            if (data == 0x22) // Clear
                            {
                                InputPin.Clear();
                                m_kbdState.DisplayStatus_Reset();
                            }
                            else if (data >= (byte)'0' && data <= (byte)'9')
                            {
                                value = data - (byte)'0';
                                // At most 12 digits are kept; further digits are ignored and add
                                // no mask character.
                                if (InputPin.Length < 12)
                                {
                                    InputPin.Append(value);
                                    m_kbdState.AddStatusCharacter(c_passwordChar);
                                }
                            }
                            else if (data == 0x26) // Enter
                            {
                                // The PIN is compared before clearing, and input and display are
                                // reset whether or not it matched, so a wrong attempt leaves no
                                // digits behind. Example: keys 1, 2, 3, 4 then Enter compare
                                // "1234" with m_pin.
                                bool pinMatched = InputPin.ToString() == m_pin;
                                InputPin.Clear();
                                m_kbdState.DisplayStatus_Reset();
                                if (pinMatched)
                                    Unlock();
                            }
                        }
                        else
                            m_lockCounter.Reset();
                    }
                    break;

                case IntuiKeyboardMsg.MsgType.JoystickMovement:
                    if (m_msgSender.TerminalMode) if (!IsLocked()) m_lockCounter.Reset();
                    break;
                case IntuiKeyboardMsg.MsgType.TerminalModeExited:
                    m_msgSender.TerminalMode = false;
                    break;
            }
            return used;
        }

        public void HandleLockAction()
        {
            // Skips saving when already locked, so a repeated lock doesn't overwrite the saved
            // state with Locked and leave the keyboard there on unlock.
            if (m_kbdState.State != IntuiKeyboardState.IntuiState.Locked)
                m_previousState = m_kbdState.State;
            m_kbdState.State = IntuiKeyboardState.IntuiState.Locked;
        }

        public void HandleUnlockAction()
        {
            m_kbdState.State = m_previousState;
        }
    }
}
