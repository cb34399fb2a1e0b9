/*
 * Watches the system clock from the UI thread and reboots the machine when the clock stops
 * advancing. A lowest-priority background thread calls Invoke on the given control in a tight
 * loop, so CallbackSync runs on that control's thread. Every 512th call, or every 64th once a
 * freeze has been seen, CallbackSync samples DateTime.Now. An unchanged sample at least a second
 * after the last observed change counts as a freeze, a changed sample resets the count, and the
 * sixteenth consecutive freeze starts a forced restart.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Reboots the system when the system clock repeatedly stops advancing.
    /// </summary>
    public class RebootOnClockFreeze
    {
        Control m_syncronizationObject = null;
		Thread m_thread = null;
        /// <summary>
        /// Set by Stop from another thread, hence volatile; the loop ends only after the current
        /// Invoke returns.
        /// </summary>
        volatile bool m_stop = false;
        long m_count = 0;
        long m_freezeCount = 0;
        DateTime m_previousSystemTime = DateTime.MinValue;
        Stopwatch m_monotonicTime = Stopwatch.StartNew();
        long m_clockChangeMs = 0;
        CallbackDelegate m_callbackSync = null;
        private delegate void CallbackDelegate();

        public RebootOnClockFreeze(Control syncronizationObject)
        {
            m_syncronizationObject = syncronizationObject;
            m_callbackSync = new CallbackDelegate(CallbackSync);
			m_thread = new Thread(Run);
			m_thread.Priority = ThreadPriority.Lowest;
			m_thread.Start();
		}

		public void Stop() { m_stop = true; }

		private void Run()
		{
			try { if (Thread.CurrentThread.Priority != ThreadPriority.Lowest) Thread.CurrentThread.Priority = ThreadPriority.Lowest; }
			catch {}
			while (!m_stop)
			{
				// Invoke blocks until CallbackSync has run on the control's thread; exceptions are
				// swallowed so polling continues.
				try { m_syncronizationObject.Invoke(m_callbackSync); } 
				catch {}
			}
		}

        private void CallbackSync()
        {
            m_count++;
            // The counter restarts at 0 on each sample, so once a freeze is counted it reaches 64
            // before 512, sampling eight times as often.
            if (m_count == 512 || (m_freezeCount > 0 && m_count == 64))
            {
                m_count = 0;
                DateTime systemTime = DateTime.Now;
                // An equal sample taken under 1000 ms after the last change matches neither branch
                // and leaves the freeze count unchanged.
                if (systemTime == m_previousSystemTime && m_monotonicTime.ElapsedMilliseconds - m_clockChangeMs >= 1000)
                {
                    m_freezeCount++;
                    Logger.Log(Logger.LogType.Warning, "Clock freeze has been detected ({0}), going to reboot soon if it does not recover", m_freezeCount);
                    // Example: the first freeze is found after 512 calls, then one sample follows
                    // every 64 calls; the 16th consecutive equal sample reboots, and any changed
                    // sample restarts from zero.
                    if (m_freezeCount == 16)
                    {
                        Process process = new Process();
                        process.StartInfo.FileName = System.Environment.GetEnvironmentVariable("ComSpec");
                        process.StartInfo.Arguments = "/c shutdown /r /f /d p:2:17 /t 2";
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.RedirectStandardOutput = true;
                        process.StartInfo.Verb = "runas";
                        process.StartInfo.CreateNoWindow = true;
                        Logger.Log(Logger.LogType.Warning, "Rebooting: {0} {1}", process.StartInfo.FileName, process.StartInfo.Arguments);
                        process.Start();
                    }
                }
                else if (systemTime != m_previousSystemTime)
                {
                    m_freezeCount = 0;
                    m_previousSystemTime = systemTime;
                    m_clockChangeMs = m_monotonicTime.ElapsedMilliseconds;
                }
            }
        }
	}
}
