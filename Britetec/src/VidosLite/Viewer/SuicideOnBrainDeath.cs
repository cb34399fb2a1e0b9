/*
 * Kills its own process when the thread that created it stops servicing its message loop for too
 * long. A Windows Forms timer ticking every 100 ms on that thread records the last activity time.
 * A separate watchdog thread wakes every 100 ms and takes the larger of the time since that tick
 * and the time since Process.Responding last reported true. It logs a warning past 5 s and kills
 * the process past 20 s. Log only queues messages and a third thread writes them, so the watchdog
 * never waits on Logger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Britetec.Util;
using Timer = System.Windows.Forms.Timer;

namespace Britetec.VidosLite.Viewer
{
    public class SuicideOnBrainDeath
    {
        private Timer m_timer = null;
        private Thread m_thread = null;
        private Thread m_loggingThread = null;
        volatile bool m_stop = false;
        private object m_mutex = new object();
        /// <summary>
        /// Shared by the timer tick and the watchdog thread, so only touched under m_mutex; the
        /// response time below is used by the watchdog thread alone.
        /// </summary>
        private DateTime m_lastBrainActivityTime = DateTime.MinValue;
        private DateTime m_lastBrainResponseTime = DateTime.MinValue;
        private object m_logMutex = new object();
        private List<Logger.LogType> m_logTypes = new List<Logger.LogType>();
        private List<string> m_logMessages = new List<string>();
        private bool m_brainIsDying = false;
        private bool m_brainIsDead = false;

        public SuicideOnBrainDeath()
        {
            Log(Logger.LogType.Info, "Starting internal watchdog for main thread");
            m_thread = new Thread(Run);
            m_thread.Start();
            m_loggingThread = new Thread(RunLogging);
            m_loggingThread.Start();
            m_timer = new Timer();
            // The timer ticks only while the creating thread pumps messages, so a stale tick time
            // means that thread is blocked.
            m_timer.Interval = 100;
            m_timer.Tick += new EventHandler(Timer_Tick);
            m_timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            DateTime dateTime = DateTime.Now;
            lock (m_mutex)
                m_lastBrainActivityTime = dateTime;
        }

        public void Stop()
        {
            m_timer.Stop();
            m_timer.Tick -= Timer_Tick;
            m_timer.Dispose();
            m_timer = null;
            // Both background threads see the flag after their current 100 ms sleep and exit.
            m_stop = true;
        }

        void Log(Logger.LogType type, string format, params object[] args)
        {
            string text = (args.Length > 0 ? string.Format(format, args) : format);
            lock (m_logMutex)
            {
                m_logTypes.Add(type);
                m_logMessages.Add(text);
                // Keeps only the newest 100 entries; the two lists stay index-aligned because they
                // are appended and trimmed together.
                while (m_logMessages.Count > 100)
                {
                    m_logTypes.RemoveAt(0);
                    m_logMessages.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Checks brain synchronization responsiveness
        /// </summary>
        private void Run()
        {
            while (!m_stop)
            {
                DateTime dateTime = DateTime.Now;
                double activityTimeoutMS = 0;
                lock (m_mutex)
                {
                    // On the first pass the baseline is now, so elapsed time starts at zero
                    // instead of counting from DateTime.MinValue.
                    if (m_lastBrainActivityTime == DateTime.MinValue)
                        m_lastBrainActivityTime = dateTime;
                    activityTimeoutMS = (dateTime - m_lastBrainActivityTime).TotalMilliseconds;
                }
                double responseTimeoutMS = 0;
                if (m_lastBrainResponseTime == DateTime.MinValue)
                    m_lastBrainResponseTime = dateTime;
                responseTimeoutMS = (dateTime - m_lastBrainResponseTime).TotalMilliseconds;
                // Past 2 ms since the last good check, Responding is queried almost every pass;
                // true resets the response timer, false lets it keep growing.
                if (responseTimeoutMS > 2)
                {
                    if (Process.GetCurrentProcess().Responding)
                    {
                        responseTimeoutMS = 0;
                        m_lastBrainResponseTime = dateTime;
                    }
                    else
                    {
                        Log(Logger.LogType.Warning, "Brain does not respond");
                    }
                }
                double elapsed = Math.Max(activityTimeoutMS, responseTimeoutMS);
                // Example: a last tick 6.2 s ago gives elapsed 6200, which is dying but not dead;
                // the warning is logged once, when the state changes, not on every pass.
                bool brainIsDying = elapsed > 5000, brainIsDead = elapsed > 20000;
                if (brainIsDying != m_brainIsDying)
                {
                    if (brainIsDying)
                        Log(Logger.LogType.Warning, "Brain death is about to occur soon, elapsed time is {0}ms", elapsed);
                    else
                        Log(Logger.LogType.Info, "Recovered before brain death!");
                    m_brainIsDying = brainIsDying;
                }
                if (brainIsDead != m_brainIsDead)
                {
                    if (brainIsDead)
                    {
                        // The kill ends the process at once, so queued messages that RunLogging
                        // has not yet written are lost.
                        Process process = Process.GetCurrentProcess();
                        if (process != null)
                            process.Kill();
                    }
                    else
                        Log(Logger.LogType.Info, "Recovered from brain death!");
                    m_brainIsDead = brainIsDead;
                }
                Thread.Sleep(100);
            }
        }

        private void RunLogging()
        {
            Logger.LogType[] logTypes = null;
            string[] logMessages = null;
            while (!m_stop)
            {
                lock (m_logMutex)
                {
                    // The whole batch is copied and cleared under the lock and written outside it,
                    // so Log callers only wait for the copy.
                    if (m_logMessages.Count > 0)
                    {
                        logTypes = m_logTypes.ToArray();
                        logMessages = m_logMessages.ToArray();
                        m_logTypes.Clear();
                        m_logMessages.Clear();
                    }
                }
                if (logMessages != null)
                {
                    for (int i = 0; i < logMessages.Length; ++i)
                        Logger.Log(logTypes[i], logMessages[i]);
                    logTypes = null;
                    logMessages = null;
                }
                Thread.Sleep(100);
            }
        }
    }
}
