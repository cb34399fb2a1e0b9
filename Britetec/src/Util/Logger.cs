using System;
using System.IO;

namespace Britetec.Util
{
    /// <summary>
    /// Writes timestamped log lines to the console and to Viewer.txt in the log folder that the
    /// config names. Logging never throws: a line that cannot be written is dropped.
    /// </summary>
    public static class Logger
    {
        public enum LogType
        {
            Debug,
            Info,
            Warning,
            Error
        }

        /// <summary>
        /// Formats the message with String.Format; without arguments the text is written as it is,
        /// so braces in it need no escaping.
        /// </summary>
        public static void Log(LogType type, string format, params object[] args)
        {
            string text;
            try
            {
                text = (args == null || args.Length == 0) ? format : string.Format(format, args);
            }
            catch (FormatException)
            {
                text = format;
            }

            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, type, text);
            lock (s_lock)
            {
                try
                {
                    Console.WriteLine(line);
                }
                catch
                {
                }
                try
                {
                    string dir = Britetec.VidosLite.Config.LogDir;
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(dir + "\\" + c_fileName, line + Environment.NewLine);
                }
                catch
                {
                }
            }
        }

        // constants -------------------------------------------------------------------

        const string c_fileName = "Viewer.txt";

        // attributes ------------------------------------------------------------------

        static readonly object s_lock = new object();
    }
}
