/*
 * Locks keyboard input after a period without activity, with the PIN and timeout read from Config.
 * A repeating 2-second timer counts a LockCounter down from the timeout expressed in ticks. When
 * the count reaches zero, the timer locks and stops itself, and Unlock restarts the countdown. By
 * default, lock changes raise the static LockStateChanged event, which all lockers share. A
 * timeout of 0 minutes disables locking.
 */
using System;
using System.Text;
using System.Timers;
using WEvleDex = EvleDex; // set an abbreviation for the EvleDex
using Timer = System.Timers.Timer;

namespace Britetec.VidosLite.Viewer
{
    public class KeyboardLocker
    {
        // Constructors -----------------------------

        public KeyboardLocker(string unlockPin = DefaultPin, double timeout_MilliSeconds = DefaultTimeoutMs)
        {
            m_pin = Config.GetString("keyboard/password", unlockPin);
            // The default timeout in milliseconds is turned into minutes: 600000 / 60000 = 10.
            m_timeoutMinutes = Config.GetInt32("keyboard/timeout", Convert.ToInt32(timeout_MilliSeconds) / 60000);

            // Minutes are converted into 2-second ticks: 10 minutes gives 60000 × 10 / 2000 = 300.
            // With no timeout the count is a positive 2000, so IsLocked returns false.
            m_lockCounter = new LockCounter(m_timeoutMinutes > 0 ? Convert.ToInt32(60000.0 * m_timeoutMinutes / c_timerPeriodMs) : (int)c_timerPeriodMs, 1);
            InputPin = new StringBuilder();

            // The timer does not start here. It starts only in Unlock, or in UpdateTimeout while
            // unlocked.
            m_timer = new Timer(c_timerPeriodMs); // handles the lock time out
            m_timer.AutoReset = true;
            m_timer.Elapsed += new ElapsedEventHandler(OnTimerTick);

            // OnLock and OnUnlock are called without null checks, so code that replaces these
            // public fields must leave them non-null.
            OnLock += HandleLock;
            OnUnlock += HandleUnlock;
        }

        // ------------------------------ METHODS ------------------------------
        public void HandleLock()
        {
            if (LockStateChanged != null) LockStateChanged(true);
        }
        public void HandleUnlock()
        {
            if (LockStateChanged != null) LockStateChanged(false);
        }

        public string Pin { get { return m_pin; } }
        public int TimeoutMinutes { get { return m_timeoutMinutes; } }

        /// <summary>
        /// With a timeout set, the locker starts locked and clears any typed PIN input. Otherwise
        /// it reports unlocked, and the timer stays off either way.
        /// </summary>
        public void Activate()
        {
            if (m_timeoutMinutes > 0)
            {
                InputPin.Clear();
                m_lockCounter.Ground();
                OnLock();
            }
            else
            {
                OnUnlock();
            }
        }

        /// <summary>
        /// Only the timer stops. The lock state and the counter are kept.
        /// </summary>
        public void Deactivate()
        {
            m_timer.Stop();
        }

        public void UpdatePassword()
        {
            m_pin = Config.GetString("keyboard/password", DefaultPin);
        }

        public void UpdateTimeout()
        {
            m_timeoutMinutes = Config.GetInt32("keyboard/timeout", 10);
            m_timer.Stop();

            if (m_timeoutMinutes > 0)
            {
                // A locked keyboard stays locked, its timer off until Unlock.
                bool locked = IsLocked();
                // The new counter starts full, so an unlocked keyboard gets a whole new timeout.
                m_lockCounter = new LockCounter(Convert.ToInt32(60000.0 * m_timeoutMinutes / c_timerPeriodMs), 1);
                if (locked) m_lockCounter.Ground();
                else m_timer.Start();
            }
            else
            {
                // With the timeout off, the locker unlocks and the timer stays stopped.
                m_lockCounter = new LockCounter((int)c_timerPeriodMs, 1);

                OnUnlock();
            }
        }

        public bool IsLocked()
        {
            return m_lockCounter.Count <= 0;
        }

        /// <summary>
        /// The counter is grounded so that IsLocked returns true, and the timer stops so no ticks
        /// run while locked.
        /// </summary>
        public void Lock()
        {
            OnLock();
            m_lockCounter.Ground();
            m_timer.Stop();
        }

        /// <summary>
        /// The counter refills before the unlock is reported, and the timer runs only when locking
        /// is enabled.
        /// </summary>
        public void Unlock()
        {
            m_lockCounter.Reset();
            OnUnlock();
            if (m_timeoutMinutes > 0) m_timer.Start();
        }

        /// <summary>
        /// Restarts the countdown without reporting any state change. Called while locked, it makes
        /// IsLocked return false but raises no event and starts no timer.
        /// </summary>
        public void ResetCounter()
        {
            m_lockCounter.Reset();
        }

        // ------------------------- EVENT HANDLERS ----------------------------

        protected void OnTimerTick(object sender, ElapsedEventArgs e)
        {
            // This runs on a thread-pool thread. With a count of 300, ticks 1 to 300 count down to
            // 0 and tick 301 locks, about 602 seconds after a reset.
            if (!(m_lockCounter.Count > 0))
            {
                Lock();
            }
            else
            {
                m_lockCounter.Decrement();
            }
        }

        // --------------------------- NESTED ----------------------------------

        public class LockCounter
        {
            /// <summary>
            /// Counts down from a fixed start value. IsLocked treats any count of 0 or less as
            /// locked, which also covers a decrement that overshoots zero.
            /// </summary>
            private int m_initialValue;
            private int m_currentValue;
            private int m_decrement;
            public LockCounter(int initialValue, int decrement)
            {
                m_initialValue = initialValue;
                m_currentValue = m_initialValue;
                m_decrement = decrement;
            }
            public void Reset()
            {
                m_currentValue = m_initialValue;
            }
            public void Decrement()
            {
                if (m_currentValue > 0)
                    m_currentValue -= m_decrement;
            }
            public void Ground()
            { 
                m_currentValue = 0;
            }
            public int Count
            {
                get { return m_currentValue; }
            }
        }
        //------------------------------ NESTED EVENTS ------------------------
        public delegate void LockStateChangedDelegate(bool locked);
        // ------------------------------ EVENTS -------------------------------
        public static event LockStateChangedDelegate LockStateChanged;

        //------------------------------ MEMBERS ------------------------------
        public const string DefaultPin = "";
        public const double DefaultTimeoutMs = 10 * 60 * 1000; // 10 min.
        /// <summary>
        /// This period sets the tick resolution used when converting timeout minutes into counter
        /// ticks.
        /// </summary>
        private const double c_timerPeriodMs = 2 * 1000;
        protected string m_pin;
        protected LockCounter m_lockCounter = null;

        private int m_timeoutMinutes;

        private Timer m_timer = null;
        /// <summary>
        /// These fields are the hooks that lock and unlock transitions call. The constructor wires
        /// them to HandleLock and HandleUnlock.
        /// </summary>
        public Action OnLock;
        public Action OnUnlock;
        public StringBuilder InputPin;
    }
}
