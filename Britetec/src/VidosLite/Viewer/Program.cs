using System;
using System.Windows.Forms;

namespace Britetec.VidosLite.Viewer
{
    static class Program
    {
        /// <summary>
        /// Starts the monitor wall and runs its message loop until MonitorWallCarrier shuts it
        /// down. The process then ends, also where threads outside the program's reach still run.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            MonitorWallCarrier.Start(args);
            Application.Run();
            Environment.Exit(0);
        }
    }
}
