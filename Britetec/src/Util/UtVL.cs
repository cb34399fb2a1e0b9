using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;

using Britetec.VidosLite;

namespace Britetec.Util
{
    /// <summary>
    /// Small system helpers: external commands, WMI properties and byte order.
    /// </summary>
    public static class UtVL
    {
        /// <summary>
        /// Runs a command without a window and waits for it. Returns false if it could not be
        /// started or did not end within timeoutMs (zero or less waits without limit).
        /// </summary>
        public static bool ExecuteCommand(string fileName, string arguments, int timeoutMs)
        {
            string[] lines;
            return ExecuteCommand(fileName, arguments, timeoutMs, out lines);
        }

        /// <summary>
        /// As ExecuteCommand, and hands back the lines the command wrote to its standard output.
        /// </summary>
        public static bool ExecuteCommand(string fileName, string arguments, int timeoutMs, out string[] lines)
        {
            List<string> output = new List<string>();
            lines = new string[0];
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = fileName;
                    process.StartInfo.Arguments = arguments;
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
                    process.Start();
                    process.BeginOutputReadLine();

                    bool exited = timeoutMs > 0 ? process.WaitForExit(timeoutMs) : true;
                    if (!exited)
                    {
                        Logger.Log(Logger.LogType.Warning, "Command {0} {1} did not end within {2} ms", fileName, arguments, timeoutMs);
                        try { process.Kill(); } catch { }
                    }
                    // The parameterless wait also waits for the end of the redirected output.
                    process.WaitForExit();
                    lock (output)
                        lines = output.ToArray();
                    return exited;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Error, "Failed to execute command {0} {1}: {2}", fileName, arguments, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the property of the (last) instance of a WMI class, or "" when there is none.
        /// Throws when WMI cannot be queried.
        /// </summary>
        public static string GetWMIClassProperty(string className, string propertyName)
        {
            string value = "";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + propertyName + " FROM " + className))
            {
                foreach (ManagementObject mo in searcher.Get())
                {
                    object property = mo[propertyName];
                    if (property != null)
                        value = property.ToString();
                }
            }
            return value;
        }

        /// <summary>
        /// Swaps the byte order of a 32-bit value (network to host order and back).
        /// </summary>
        public static uint ReverseByteOrder(uint value)
        {
            return (uint)ConvertArrayVL.ToInt32(BitConverter.GetBytes(value), 0, 4,
                BitConverter.IsLittleEndian ? ByteOrderVL.BigEndian : ByteOrderVL.LittleEndian);
        }
    }
}
