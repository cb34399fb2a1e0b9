/*
 * Finds serial-port devices whose USB hardware ID is in HwIdMap and gives each one a keyboard
 * handler, up to a licensed count. Two WMI event watchers report COM devices arriving and leaving,
 * and those events add or remove single keyboards. Scan, which the constructor also runs, queries
 * every Ports-class device into s_tempKeyboards and then makes s_attachedKeyboards match that
 * result. The attached table, the scan result and their lock are static, so all detector instances
 * share them. Each handler takes the lowest free index from a pool of 0 to 3 and returns it when
 * removed. Stop halts the watchers and closes every handler's port.
 */
using System;
using System.Management;
using System.Collections.Generic;
using System.Text;

using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
    public partial class KeyboardDetector
    {      
        public enum MatrixKeyboardType { DCZ, Intui }

        /// <summary>
        /// Ties a port name and keyboard type to the handler that serves them. AddKeyboardImpl sets
        /// the handler after construction, so Handler is null until then.
        /// </summary>
        protected class MatrixKeyboard
        {
            private string m_portName;
            private MatrixKeyboardType m_keyboardType;
            private KeyboardHandler m_handler;
            public MatrixKeyboard(string portName, MatrixKeyboardType keyboardType)
            {
                m_portName = portName;
                m_keyboardType = keyboardType;
                m_handler = null;
            }
            public string PortName { get { return m_portName; } set { m_portName = value; } }
            public KeyboardHandler Handler { get { return m_handler; } set { m_handler = value; } }
            /// <summary>
            /// Takes the text between the last '(' and the last ')'. For "USB Serial Port (COM12)",
            /// s is 16 and e is 22, so len is 5 and the result is "COM12". The result is empty when
            /// there are no parentheses or the text inside is 3 characters or fewer.
            /// </summary>
            public static string ExtractPortName(string wmiCaption)
            {
                string portname = string.Empty;
                int s = wmiCaption.LastIndexOf('(');
                int e = wmiCaption.LastIndexOf(')');
                int len = e - s - 1;
                if (len > 3 && s > -1)
                    portname = wmiCaption.Substring(s + 1, len);
                return portname;
            }
            public MatrixKeyboardType KeyboardType { get { return m_keyboardType; } }
        }

        // Constructors -----------------------------
        public KeyboardDetector()
        {
            // The query returns all Ports-class devices, and DetectKeyboards then keeps only those
            // with known hardware IDs.
            m_keyboardQuery = "SELECT * FROM Win32_PNPEntity WHERE PNPClass='Ports'";

            // With a license count of 0, AddKeyboardImpl refuses every keyboard.
            m_keyboardLicenseCount = Config.GetInt32("numLicensedKeyboards", 0);

            // The attached-keyboard table is static, so each new detector starts from an empty
            // shared table.
            lock (s_mutexKeyboards) { s_attachedKeyboards.Clear(); }

            // WITHIN 10 makes WMI poll every 10 seconds for PnP entities whose name contains
            // "(COM". The handlers run on a background thread, which is why the keyboard tables
            // are changed only under s_mutexKeyboards.
            m_connectWatcher = CreateWatcher(
                "SELECT * FROM __InstanceCreationEvent WITHIN 10 WHERE TargetInstance ISA 'Win32_PnPEntity' AND TargetInstance.Name LIKE '%(COM%'",
                OnComPortConnected);

            m_disconnectWatcher = CreateWatcher(
                "SELECT * FROM __InstanceDeletionEvent WITHIN 10 WHERE TargetInstance ISA 'Win32_PnPEntity' AND TargetInstance.Name LIKE '%(COM%'",
                OnComPortDisconnected);

            // Both watchers start before the first Scan. Keyboards already present are found by
            // the scan, and later arrivals and removals come through the events.
            m_connectWatcher.Start();
            m_disconnectWatcher.Start();

            Britetec.Util.Logger.Log(Logger.LogType.Info,
                "{0} COM port management watchers started.", s_classLogPrefix);

            Scan();
        }

        private ManagementEventWatcher CreateWatcher(string query, EventArrivedEventHandler handler)
        {
            var watcher = new ManagementEventWatcher(new WqlEventQuery(query));

            watcher.Options.Timeout = TimeSpan.FromSeconds(20);
            watcher.EventArrived += handler;

            return watcher;
        }

        /// <summary>
        /// DeviceIsSupported also writes KbdType into the event args, and AddKeyboard reads it on
        /// the next line. AddKeyboard still applies the license limit.
        /// </summary>
        private void OnComPortConnected(object sender, EventArrivedEventArgs e)
        {
            SerialPortWatcherEventArgs spWatcherEventArgs = new SerialPortWatcherEventArgs(e);

            if (DeviceIsSupported(spWatcherEventArgs))
            {
                AddKeyboard(spWatcherEventArgs.PortName, spWatcherEventArgs.KbdType);

                Logger.Log(Logger.LogType.Info, "{0} {1} keyboard connected on port {2}.",
                    s_classLogPrefix, spWatcherEventArgs.KbdType, spWatcherEventArgs.PortName);
            }
        }

        /// <summary>
        /// Only devices with known hardware IDs are handled. RemoveKeyboard ignores ports that are
        /// not attached.
        /// </summary>
        private void OnComPortDisconnected(object sender, EventArrivedEventArgs e)
        {
            SerialPortWatcherEventArgs spWatcherEventArgs = new SerialPortWatcherEventArgs(e);
            if (DeviceIsSupported(spWatcherEventArgs))
            {                
                RemoveKeyboard(spWatcherEventArgs.PortName);
                Logger.Log(Logger.LogType.Info, "{0} Keyboard on port {1} disconnected.",
                     s_classLogPrefix, spWatcherEventArgs.PortName);
            }
        }

        /// <summary>
        /// The keyboard type picks the handler subclass. The index becomes the handler's
        /// IndexZeroBased, and the handler opens the serial port itself.
        /// </summary>
        private KeyboardHandler CreateKeyboardHandler(string portName, MatrixKeyboardType kbdType, int kbdIndexZeroBased)
        {
            KeyboardHandler handler;

            if (kbdType == MatrixKeyboardType.DCZ)
                handler = new DczKeyboardHandler(kbdIndexZeroBased);
            else
                handler = new IntuiKeyboardHandler(kbdIndexZeroBased);

            handler.CreateSerialPortForKbd(portName);

            return handler;
        }

        /// <summary>
        /// Any exception is logged and swallowed. If DetectKeyboards throws,
        /// UpdateAttachedKeyboards does not run and the attached keyboards stay as they were.
        /// </summary>
        public void Scan()
        {
            Britetec.Util.Logger.Log(Logger.LogType.Info,
                "{0} Scanning for attached keyboards.", s_classLogPrefix);

            try
            {
                DetectKeyboards();
                UpdateAttachedKeyboards();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Error,
                "{0} Error in keyboard detection: {1}", s_classLogPrefix, ex.Message);
            }
        }
       
        /// <summary>
        /// Builds a fresh port-to-type dictionary from the current devices and publishes it only
        /// after the whole enumeration succeeds.
        /// </summary>
        public void DetectKeyboards()
        {
            // the returned dictionaries keys are port names, i.e. COM0
            Dictionary<string, MatrixKeyboardType> kbdDict = new Dictionary<string, MatrixKeyboardType>();
            
            string name;
            string devId;
            string extractedHwId;
            ManagementObjectCollection collection = new ManagementObjectSearcher(m_keyboardQuery).Get();
            foreach (ManagementObject device in collection)
            {
                // Devices that lack a DeviceID or Caption are skipped.
                if (device["DeviceID"] != null && device["Caption"] != null)
                {
                    name = device["Caption"].ToString();
                    devId = device["DeviceID"].ToString();

                    extractedHwId = ExtractHwId(devId);

                    if (HwIdMap[MatrixKeyboardType.DCZ].Contains(extractedHwId))
                    {
                        // Dictionary.Add throws if two matching devices give the same port name,
                        // including two empty names. Scan's catch then aborts that scan.
                        kbdDict.Add(MatrixKeyboard.ExtractPortName(name), MatrixKeyboardType.DCZ);
                    }
                    else if (HwIdMap[MatrixKeyboardType.Intui].Contains(extractedHwId))
                    {
                        kbdDict.Add(MatrixKeyboard.ExtractPortName(name), MatrixKeyboardType.Intui);
                    }
                }
            }


            lock (s_mutexKeyboards)
            {
                // Only the reference is swapped under the lock, so UpdateAttachedKeyboards always
                // sees one complete scan result.
                s_tempKeyboards = kbdDict;
            }
        }

        /// <summary>
        /// Splits the device ID on backslashes and uses the second segment. If that segment is
        /// missing or 16 characters or shorter, the result is empty and matches no HwIdMap entry.
        /// </summary>
        protected string ExtractHwId(string devId)
        {
            string extractedHwId = string.Empty;
            string[] splitted = devId.Split('\\');
            if (splitted.Length > 1 && splitted[1].Length > 16)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(splitted[1].Substring(0, 17));
                // For a segment such as VID_AAAA+PID_BBBB+X, the first 17 characters are
                // VID_AAAA+PID_BBBB. Index 8 becomes '&', giving VID_AAAA&PID_BBBB, the form
                // stored in HwIdMap, whatever separator the device ID used.
                sb[8] = '&';
                extractedHwId = sb.ToString();
            }
            return extractedHwId;
        }

        /// <summary>
        /// Besides returning the result, this sets KbdType on the passed args when the ID is known.
        /// Both event handlers rely on that side effect.
        /// </summary>
        protected bool DeviceIsSupported(SerialPortWatcherEventArgs spWatcherEventArgs)
        {
            bool supported = true;

            string extractedHwId = ExtractHwId(spWatcherEventArgs.DeviceID);
            if (HwIdMap[MatrixKeyboardType.DCZ].Contains(extractedHwId))
                spWatcherEventArgs.KbdType = MatrixKeyboardType.DCZ;
            else if (HwIdMap[MatrixKeyboardType.Intui].Contains(extractedHwId))
                spWatcherEventArgs.KbdType = MatrixKeyboardType.Intui;
            else
                supported = false;

            return supported;
        }

        /// <summary>
        /// Makes the shared attached table match the latest scan in three passes, all under one
        /// lock. Removals are collected first and deleted in a second loop because changing a
        /// dictionary while enumerating its Keys throws. For example, with license 2, COM3
        /// attached, and a scan finding COM3, COM4 and COM5: COM4 is added and COM5 is skipped.
        /// </summary>
        protected void UpdateAttachedKeyboards()
        {
            lock (s_mutexKeyboards)
            {
                List<string> removedAttachedKeyboards = new List<string>();
                foreach( string port in s_attachedKeyboards.Keys )
                {
                    // A port drops out if the scan no longer lists it or lists it with another
                    // type. Its index goes back to the pool and its serial port is closed.
                    if (!s_tempKeyboards.ContainsKey(port) || !(s_attachedKeyboards[port].KeyboardType == s_tempKeyboards[port]))
                    {
                        m_availableIndicesZeroBased.Add(s_attachedKeyboards[port].Handler.IndexZeroBased);
                        s_attachedKeyboards[port].Handler.RemoveSerialPortForKbd();                        
                        removedAttachedKeyboards.Add(port);
                    }
                }
                foreach(string port in removedAttachedKeyboards )
                {
                    s_attachedKeyboards.Remove(port);
                    Logger.Log(Logger.LogType.Info, "{0} Scan result: keyboard on port {1} removed.", s_classLogPrefix, port);
                }

                // A port removed above for a type change is not in the table any more, so it is
                // re-added here with its new type in the same call.
                foreach (string port in s_tempKeyboards.Keys)
                {
                    if (!s_attachedKeyboards.ContainsKey(port) && s_attachedKeyboards.Count < m_keyboardLicenseCount)
                    {
                        AddKeyboardImpl(port, s_tempKeyboards[port]);

                        Logger.Log(Logger.LogType.Info,
                            "{0} Scan result: {1} keyboard connected on port {2}.",
                            s_classLogPrefix, s_tempKeyboards[port], port);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the shared lock for event-driven adds. UpdateAttachedKeyboards calls
        /// AddKeyboardImpl directly because it already holds the lock.
        /// </summary>
        protected void AddKeyboard(string port, MatrixKeyboardType type)
        {
            lock (s_mutexKeyboards)
            {
                AddKeyboardImpl(port, type);
            }
        }
        /// <summary>
        /// Expects s_mutexKeyboards to be held by the caller. When the license limit is reached,
        /// the keyboard is only logged and not attached.
        /// </summary>
        private void AddKeyboardImpl(string port, MatrixKeyboardType type)
        {
            if (s_attachedKeyboards.Count < m_keyboardLicenseCount)
            {
                MatrixKeyboard mkb = new MatrixKeyboard(port, type);
                // Min is the lowest free index, so the first keyboard gets 0. That index is
                // removed from the pool on the next line.
                mkb.Handler = CreateKeyboardHandler(mkb.PortName, mkb.KeyboardType,
                    m_availableIndicesZeroBased.Min);
                m_availableIndicesZeroBased.Remove(m_availableIndicesZeroBased.Min);                
                s_attachedKeyboards.Add(port, mkb);
            }
            else
            {
                Logger.Log(Logger.LogType.Warning,
                    "{0}-Keyboard on port {1} cannot be added due to license limit.", type.ToString(), port);
            }
        }
        /// <summary>
        /// Does the reverse of AddKeyboardImpl: the index goes back to the pool, the port is
        /// closed, and the entry is dropped.
        /// </summary>
        protected void RemoveKeyboard(string port)
        {
            lock (s_mutexKeyboards)
            {
                if (!s_attachedKeyboards.ContainsKey(port))
                    return;
                m_availableIndicesZeroBased.Add(s_attachedKeyboards[port].Handler.IndexZeroBased);
                s_attachedKeyboards[port].Handler.RemoveSerialPortForKbd();
                s_attachedKeyboards.Remove(port);
            }
        }

        /// <summary>
        /// Copies the table under the lock into rows of index, port and type name, so callers can
        /// use the result without the lock.
        /// </summary>
        public List<string[]> GetAttachedKbds()
        {
            List<string[]> kbds = new List<string[]>();
            lock (s_mutexKeyboards)
            {
                foreach (string port in s_attachedKeyboards.Keys)
                {
                    string[] kbd = new string[3];
                    kbd[0] = s_attachedKeyboards[port].Handler.IndexZeroBased.ToString();
                    kbd[1] = port;
                    kbd[2] = s_attachedKeyboards[port].KeyboardType.ToString();
                    kbds.Add(kbd);
                }
            }
            return kbds;
        }

        public void UpdateKeyboardPassword()
        {
            lock (s_mutexKeyboards)
            {
                foreach(string port in s_attachedKeyboards.Keys )
                    s_attachedKeyboards[port].Handler.UpdateKeyboardPassword();
            }
        }

        public void UpdateKeyboardTimeout()
        {
            lock (s_mutexKeyboards)
            {
                foreach (string port in s_attachedKeyboards.Keys)
                    s_attachedKeyboards[port].Handler.UpdateKeyboardTimeout();
            }
        }

        /// <summary>
        /// The watchers stop first so no event attaches a keyboard after the ports are closed.
        /// Entries and their indices stay in the table.
        /// </summary>
        public void Stop()
        {
            m_connectWatcher.Stop();
            m_disconnectWatcher.Stop();

            lock (s_mutexKeyboards)
            {
                foreach (string port in s_attachedKeyboards.Keys)
                {
                    s_attachedKeyboards[port].Handler.RemoveSerialPortForKbd();
                }
            }

            Logger.Log(Logger.LogType.Info, "{0} Stopped.", s_classLogPrefix);
        }

        /// <summary>
        /// Searches only Intui keyboards for the given handler index and returns null when none
        /// matches.
        /// </summary>
        public IntuiKeyboardHandler GetIntuiKeyboardHandlerByIndex(int handlerIndexZeroBased)
        {
            IntuiKeyboardHandler intuiHandler = null;
            lock (s_mutexKeyboards)
            {
                foreach (MatrixKeyboard mk in s_attachedKeyboards.Values)
                {
                    if (mk.KeyboardType == MatrixKeyboardType.Intui &&
                        mk.Handler.IndexZeroBased == handlerIndexZeroBased)
                    {
                        intuiHandler = mk.Handler as IntuiKeyboardHandler;
                        break;
                    }
                }
            }
            return intuiHandler;
        }

        // Members ----------------------------------
        private static Dictionary<MatrixKeyboardType, HashSet<string>> s_hwIdMap = null;
        /// <summary>
        /// Built on first access. It maps each keyboard type to the normalized hardware IDs that
        /// ExtractHwId output is compared against.
        /// </summary>
        public static Dictionary<MatrixKeyboardType, HashSet<string>> HwIdMap
        {
            get
            {
                if (s_hwIdMap == null)
                {
                    s_hwIdMap = new Dictionary<MatrixKeyboardType, HashSet<string>>();
                    s_hwIdMap[MatrixKeyboardType.DCZ] = new HashSet<string>() { "VID_204F&PID_0101" };
                    s_hwIdMap[MatrixKeyboardType.Intui] = new HashSet<string>()
                    {
                        "VID_067B&PID_2303",
                        "VID_067B&PID_2304",
                        "VID_067B&PID_2323",
                        "VID_067B&PID_23A3",
                        "VID_067B&PID_23B3",
                        "VID_067B&PID_23C3",
                        "VID_067B&PID_23D3",
                        "VID_067B&PID_23E3",
                        "VID_067B&PID_23F3",
                        "VID_0557&PID_2008",
                        "VID_0403&PID_6001"
                    };
                }
                return s_hwIdMap;
            }
        }

        protected StringBuilder m_currentDeviceId = new StringBuilder(string.Empty);
        private static string s_classLogPrefix = "[KbdDetector]";
        protected string m_keyboardQuery;
        protected ManagementEventWatcher m_connectWatcher;
        protected ManagementEventWatcher m_disconnectWatcher;
        /// <summary>
        /// Guards s_attachedKeyboards, s_tempKeyboards and the index pool. The lock is static
        /// because the tables are.
        /// </summary>
        protected static object s_mutexKeyboards = new object();
        protected static Dictionary<string, MatrixKeyboard> s_attachedKeyboards = new Dictionary<string, MatrixKeyboard>();
		protected static Dictionary<string, MatrixKeyboardType> s_tempKeyboards = new Dictionary<string, MatrixKeyboardType>();

        /// <summary>
        /// Sorted so that Min always gives the lowest free handler index.
        /// </summary>
        protected SortedSet<int> m_availableIndicesZeroBased = new SortedSet<int>() { 0, 1, 2, 3 };
        protected int m_keyboardLicenseCount = 0;
        private object m_spMutex = new object();
    }
}
