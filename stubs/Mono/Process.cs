// Stand-in for System.Diagnostics.Process within the viewer's namespace Britetec.VidosLite.Viewer,
// compiled into the viewer on Linux only. Why: Mono's Process.Responding always returns false, so
// SuicideOnBrainDeath would take a UI that answers for a dead one and end the program after 20 s.
// Declared in the namespace of its callers, it takes their "Process" in place of the framework's
// (imported by a using directive) without a change to their files. Every member hands on to the
// framework's process, except Responding, which asks the UI as Windows does: it posts an empty
// message to the process's main window (its first open form) and waits up to 5 s for the UI thread
// to handle it; a process without a window responds.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Britetec.VidosLite.Viewer
{
    internal class Process
    {
        private const int c_responseTimeoutMs = 5000;
        private readonly System.Diagnostics.Process m_process;

        public Process() : this(new System.Diagnostics.Process()) { }

        private Process(System.Diagnostics.Process process)
        {
            m_process = process;
        }

        public static Process GetCurrentProcess()
        {
            return new Process(System.Diagnostics.Process.GetCurrentProcess());
        }

        public ProcessStartInfo StartInfo { get { return m_process.StartInfo; } }

        public TimeSpan TotalProcessorTime { get { return m_process.TotalProcessorTime; } }

        public bool Start()
        {
            return m_process.Start();
        }

        public void Kill()
        {
            m_process.Kill();
        }

        public bool Responding
        {
            get
            {
                Form mainWindow;
                try
                {
                    mainWindow = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                    if (mainWindow == null || !mainWindow.IsHandleCreated)
                        return true;
                    return mainWindow.BeginInvoke(new MethodInvoker(delegate { })).AsyncWaitHandle.WaitOne(c_responseTimeoutMs);
                }
                catch (InvalidOperationException)
                {
                    // The window closed meanwhile.
                    return true;
                }
            }
        }
    }
}
