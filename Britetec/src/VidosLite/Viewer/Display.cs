/*
 * Finds the screens the viewer may use, matches each to its monitor's details from the registry
 * and WMI, and assigns screens to numbered lines. AllScreens picks active screens from the
 * XY-sorted OS list using the "ActiveScreens" config. GetMonitorInfos builds a device-name map of
 * MonitorInfo for those screens. GetDisplaysByLine combines both with the configured assignment
 * mode, then writes the resulting orders back to Config so the same monitors land on the same
 * lines next time. All three results are cached in static fields on first use, and nothing in this
 * class clears them. Orientation and resolution changes are delegated to VideoResolutionChanger.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Management;
using Microsoft.Win32;
using System.Linq;
using Screen = System.Windows.Forms.Screen;
using Britetec.Util;
using System.Text;
using static Britetec.VidosLite.Viewer.Display;
using System.Security.Cryptography;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Provides display properties and functionality
    /// </summary>
    public class Display
    {
        /// <summary>
        /// Special mode numbers for EnumDisplaySettings; ENUM_CURRENT_SETTINGS is what the
        /// refresh-rate lookup in GetMonitorInfos passes to read the active mode.
        /// </summary>
        public enum DevmodeSettings
        {
            ENUM_CURRENT_SETTINGS = -1,
            ENUM_REGISTRY_SETTINGS = -2
        }

        /// <summary>
        /// Bit values for Devmode.dmFields, which marks which Devmode members hold meaningful data;
        /// the enum is marshalled as a 4-byte unsigned value.
        /// </summary>
        public enum DevmodeFlags
        {
            DM_BITSPERPEL = 0x00040000,
            DM_POSITION = 0x00000020,
            DM_PELSWIDTH = 0x00080000,
            DM_PELSHEIGHT = 0x00100000,
            DM_DISPLAYFREQUENCY = 0x00400000,
            DM_DISPLAYFIXEDOUTPUT = 0x20000000
        }

        /// <summary>
        /// Win32 show-window command codes for ShowWindowAsync; several share one value, e.g.
        /// SW_NORMAL and SW_SHOWNORMAL are both 1, and SW_MAX equals SW_SHOWDEFAULT.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_NORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_MAXIMIZE = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_SHOW = 5;
        private const int SW_MINIMIZE = 6;
        private const int SW_SHOWMINNOACTIVE = 7;
        private const int SW_SHOWNA = 8;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;
        private const int SW_MAX = 10;
        /// <summary>
        /// SystemParametersInfo action codes for reading and writing the foreground lock timeout;
        /// SPIF_SENDCHANGE is the fWinIni flag that broadcasts the change.
        /// </summary>
        private const uint SPI_GETFOREGROUNDLOCKTIMEOUT = 0x00002000;
        private const uint SPI_SETFOREGROUNDLOCKTIMEOUT = 0x00002001;
        private const int SPIF_SENDCHANGE = 0x2;

        private const int CCHDEVICENAME = 32;

        /// <summary>
        /// Read from the "lineToScreenAssignmentMode" config key in GetDisplaysByLine. ByScreenXY
        /// uses the "ScreenOrder" index list. The other modes match the configured token list
        /// against the MonitorInfo field of the same kind. Any value other than 0, 1 or 2 takes the
        /// serial-number branch.
        /// </summary>
        public enum LineToScreenAssignmentMode
        {
            ByScreenXY = 0,
            ByMonitorInstanceID = 1,
            ByMonitorModel = 2,
            ByMonitorSerialNumber = 3
        }

        /// <summary>
        /// Managed mirror of the Win32 ANSI DEVMODE, filled by EnumDisplaySettings. Sequential
        /// layout and the per-field MarshalAs sizes must stay in the native order, or every later
        /// field is read from the wrong offset. It uses the display form of the native union
        /// (position, orientation, fixed output) rather than the printer fields. dmSize must be set
        /// to Marshal.SizeOf before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct Devmode
        {
            public const int CCHDEVICENAME = 32;
            public const int CCHFORMNAME = 32;

            /// <summary>
            /// ByValTStr with SizeConst 32 marshals an inline fixed buffer of 32 ANSI characters,
            /// not a pointer, so the struct size stays what the native side expects.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 dmSpecVersion;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 dmDriverVersion;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 dmSize;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 dmDriverExtra;
            [MarshalAs(UnmanagedType.U4)]
            public DevmodeFlags dmFields;

            /// <summary>
            /// Pointl is two 4-byte integers, so together with the next two 4-byte fields it fills
            /// the space of the native union.
            /// </summary>
            public Pointl dmPosition;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmDisplayOrientation;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmDisplayFixedOutput;

            [MarshalAs(UnmanagedType.I2)]
            public Int16 dmColor;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 dmDuplex;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 dmYResolution;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 dmTTOption;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 dmLogPixels;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmBitsPerPel;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmPelsWidth;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmPelsHeight;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmDisplayFlags;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmDisplayFrequency;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmICMMethod;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmICMIntent;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmMediaType;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmDitherType;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmReserved1;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmReserved2;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmPanningWidth;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dmPanningHeight;
        }
        /// <summary>
        /// Matches the callback shape used by EnumDisplayMonitors: monitor handle, device context,
        /// the monitor rectangle by reference and the caller's data value; returning true continues
        /// enumeration.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate bool EnumMonitorsDelegate(IntPtr hMonitor, IntPtr hdcMonitor, ref RectStruct lprcMonitor, IntPtr dwData);

        [DllImport("user32", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32")]
        private static extern IntPtr GetLastActivePopup(IntPtr hWnd);

        [DllImport("user32")]
        private static extern bool IsWindowEnabled(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// SetLastError is enabled on this and the other imports marked the same way, so
        /// Marshal.GetLastWin32Error reports the real failure code after a false return.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, IntPtr pvParam, uint fWinIni);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool BringWindowToTop(IntPtr hWnd);


        /// <summary>
        /// Native count of lines the product supports. It sizes every per-line config list
        /// ("ScreenOrder", "ActiveScreens" and the three monitor token orders) and the compile loop
        /// in GetDisplaysByLine. It is called again on each use rather than cached.
        /// </summary>
        [DllImport("unmanaged.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMaxNumSupportedLines();

        /// <summary>
        /// With no CharSet given, C# DllImport defaults to ANSI, so the runtime resolves the ANSI
        /// entry point. That matches the ANSI layout of Devmode. The ref struct is filled in place,
        /// and the bool result tells whether the mode was found.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref Devmode devMode);

        /// <summary>
        /// Per-screen monitor details keyed by device name in GetMonitorInfos. Every string starts
        /// as "Unknown" and RefreshRateHz as 0. GetDisplaysByLine treats "Unknown" as missing and
        /// writes an empty token into the config orders instead.
        /// </summary>
        public class MonitorInfo
        {
            public MonitorInfo()
            {
                DeviceName = "Unknown";
                InstanceId = "Unknown";
                Model = "Unknown";
                Edid = "Unknown";
                SerialNumber = "Unknown";
                UserFriendlyName = "Unknown";
                VideoOutputTechnology = "Unknown";
                RefreshRateHz = 0;
            }
            public string DeviceName { get; set; }
            public string InstanceId { get; set; }
            public string Model { get; set; }
            public string Edid { get; set; }
            public string SerialNumber { get; set; }
            public string UserFriendlyName { get; set; }
            public string VideoOutputTechnology { get; set; }
            public int RefreshRateHz { get; set; }
            /// <summary>
            /// Used only for the one-line log summary at the end of GetMonitorInfos; fields appear
            /// in a different order from the properties.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}: {1}, {2}, SN {3}, {4}, EDID {5}, {6}Hz, ID {7}", DeviceName, Model, UserFriendlyName, SerialNumber, VideoOutputTechnology, Edid, RefreshRateHz, InstanceId);
            }
        }

        #region Data
        /// <summary>
        /// Public static hook; InitiateRestart calls it with a null sender and EventArgs.Empty, and
        /// does nothing while it is null.
        /// </summary>
        public static EventHandler InitiateRestartHandler;
        #endregion

        #region Constructor

        /// <summary>
        /// Display objects are created only by GetDisplaysByLine; monitorInfo may be null.
        /// OriginalScreenByXYIndex starts at 0 and is overwritten during the compile step for each
        /// populated line.
        /// </summary>
        public Display(Screen screen, MonitorInfo monitorInfo)
        {
            RelatedScreen = screen;
            RelatedMonitorInfo = monitorInfo;
            OriginalScreenByXYIndex = 0;
        }

        #endregion

        #region Functions

        public static void InitiateRestart()
        {
            if(InitiateRestartHandler != null) InitiateRestartHandler(null, EventArgs.Empty);
        }

        #region Screen/monitor info

        /// <summary>
        /// Returns the longest single edge among line-assigned screens, whether width or height.
        /// Example: screens of 1920x1080 and 1080x1920 give 1920. It enumerates the cached
        /// s_displaysByLine directly, so GetDisplaysByLine must already have run. With no assigned
        /// lines it returns 0.
        /// </summary>
        public static int GetMaxScreenSize()
        {
            int maxSize = 0;

            foreach (Display display in s_displaysByLine.Values)
            {
                Screen screen = display.RelatedScreen;
                if (maxSize < screen.Bounds.Width)
                    maxSize = screen.Bounds.Width;

                if (maxSize < screen.Bounds.Height)
                    maxSize = screen.Bounds.Height;
            }

            return maxSize;
        }

        /// <summary>
        /// Applies the configured orientation for each line's screen. Any licensed
        /// "numLicensedVctsCoders" count above 0 forces landscape on every line regardless of the
        /// per-line setting. None leaves the screen untouched, and the changer is only
        /// created when something needs to change.
        /// </summary>
        public static void SetOrientation()
        {
            // Created lazily so that when every line resolves to None no changer is ever
            // constructed.
            VideoResolutionChanger changer = null;

            SortedDictionary<int, Display> displaysByLine = GetDisplaysByLine();
            foreach (int lineId in displaysByLine.Keys)
            {
                Screen screen = displaysByLine[lineId].RelatedScreen;
                if(screen != null)
                {
                    DisplayOrientationMode mode;
                    if (Config.GetInt32("numLicensedVctsCoders", 0) > 0) mode = DisplayOrientationMode.Landscape;
                    else mode = (DisplayOrientationMode)Config.GetInt32((string.Format("targetDisplayOrientation{0}", lineId)), (int)DisplayOrientationMode.None);
                    if (mode != DisplayOrientationMode.None)
                    {
                        if (changer == null) changer = new VideoResolutionChanger();
                        // A failed change is only logged, and the loop goes on with the remaining
                        // lines.
                        if (!changer.SetOrientation(mode, screen.DeviceName)) Logger.Log(Logger.LogType.Error, "Failed to set display orientation to {0}", mode.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Reads "automaticDisplayResolutionChange" with 1 as the default. In Off mode it only
        /// checks the primary screen against 1024x768 and logs an error, without stopping anything.
        /// Otherwise it asks the changer for the best mode on each AllScreens entry and stores one
        /// flag per screen in "ScreenFlags". The limit argument is passed through unchanged to the
        /// changer.
        /// </summary>
        public static void SetBestResolution(int limitToSuppress4k60ForMultiMonitor)
        {
            //Set best screen-resolution
            AutomaticVideoResolutionMode mode = (AutomaticVideoResolutionMode)Config.GetInt32("automaticDisplayResolutionChange", 1);
            // Values outside the enum range, including Undefined and above, fall back to Off rather
            // than being passed to the changer.
            if (mode < AutomaticVideoResolutionMode.Off) mode = AutomaticVideoResolutionMode.Off;
            else if (mode >= AutomaticVideoResolutionMode.Undefined)  mode = AutomaticVideoResolutionMode.Off;
            // Off covers both the configured Off value and any out-of-range value clamped just
            // above.
            if (mode == AutomaticVideoResolutionMode.Off)
            {
                // Screen.PrimaryScreen is the OS primary display, which need not be among
                // AllScreens; a 1280x720 primary fails on height and logs the error.
                Size primarySize = Screen.PrimaryScreen.Bounds.Size;
                if (primarySize.Width < 1024 || primarySize.Height < 768) Logger.Log(Logger.LogType.Error, "Your screen resolution must be at least 1024 * 768 Pixel");
            }
            else
            {
                VideoResolutionChanger changer = new VideoResolutionChanger();
                string limitedScreens = "";
                foreach (Screen screen in AllScreens)
                {
                    bool isLimited;
                    // Even when SetBest fails, its isLimited out value still feeds the flag string
                    // below, so each screen always contributes one flag.
                    if (!changer.SetBest(mode, screen.DeviceName, limitToSuppress4k60ForMultiMonitor, out isLimited)) Logger.Log(Logger.LogType.Error, "Failed to select best video resolution in mode {0}", mode.ToString());
                    if (limitedScreens.Length > 0) limitedScreens += "@";
                    // Flags follow AllScreens order joined by '@'. Example: three screens where
                    // only the second was limited give "0@1@0".
                    limitedScreens += isLimited ? '1' : '0';
                }
                Config.SetString("ScreenFlags", limitedScreens);
            }
        }

        /// <summary>
        /// Targets AllScreens[0], the first active screen in the order AllScreens builds. That is
        /// the ActiveScreens config order over the XY-sorted list, not necessarily the OS primary
        /// screen. Failure is only logged.
        /// </summary>
        public static void Set1080p60Resolution()
        {
            VideoResolutionChanger changer = new VideoResolutionChanger();
            Screen[] screens = AllScreens;
            if (screens.Length > 0)
            {
                Screen screen = screens[0]; // 1st = primary screen
                if (!changer.Set1080p60(screen.DeviceName)) Logger.Log(Logger.LogType.Error, "Failed to select 1080p60 video resolution");
            }
        }

        /// <summary>
        /// Treats each element as a UTF-16 code unit and stops at the first zero, so zero padding
        /// after the text is dropped. Example: {0x41, 0x42, 0, 0} gives "AB". A null array gives
        /// "".
        /// </summary>
        private static string GetStringFromUShortArray(ushort[] arr)
        {
            if (arr == null) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] == 0) break;
                sb.Append((char)arr[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps the WmiMonitorConnectionParams VideoOutputTechnology code to a label. A null code
        /// gives "Unknown". Codes without a case, such as 7, 9 or anything above 14, give
        /// "Unknown/Reserved".
        /// </summary>
        private static string GetConnectionTypeName(uint? type)
        {
            if (type == null) return "Unknown";
            switch (type.Value)
            {
                case 0: return "Other";
                case 1: return "HD15 (VGA)";
                case 2: return "S-Video";
                case 3: return "Composite video";
                case 4: return "Component video";
                case 5: return "DVI";
                case 6: return "HDMI";
                case 8: return "DisplayPort external";
                case 10: return "DisplayPort embedded";
                case 11: return "UDI external";
                case 12: return "UDI embedded";
                case 13: return "SDI";
                case 14: return "DisplayPort (other)";
            }
            return "Unknown/Reserved";
        }

        /// <summary>
        /// Thin wrapper over VideoResolutionChanger.GetDisplayDeviceInfo that keeps only the
        /// registry key, discards the device string and logs the outcome. When it returns false,
        /// callers must ignore deviceKey.
        /// </summary>
        private static bool GetRegistryKeyForDevice(string deviceName, out string deviceKey)
        {
            deviceKey = "";
            string deviceString;
            if (!VideoResolutionChanger.GetDisplayDeviceInfo(deviceName, out deviceKey, out deviceString))
            {
                Logger.Log(Logger.LogType.Warning, "Failed to retrieve registry key for {0}", deviceName);
                return false;
            }
            Logger.Log(Logger.LogType.Info, "Retrieved registry key for {0} is {1}", deviceName, deviceKey);
            return true;
        }
        /// <summary>
        /// Tries to retrieve monitor info (instance id) for the specified screen/device
        /// </summary>
        private static bool GetMonitorDetailsFromRegistry(string deviceName, out string instanceId, out string model, out byte[] edid)
        {
            // Outs are set before any early return, so callers always get empty strings and a null
            // EDID on the paths that exit before a match.
            instanceId = "";
            model = "";
            edid = null;

            string deviceKey;
            if (!GetRegistryKeyForDevice(deviceName, out deviceKey))
            {
                Logger.Log(Logger.LogType.Warning, "Failed to retrieve EDID from registry for {0}", deviceName);
                return false;
            }

            // Instance ID is encded in the driver, for model the driver parent key must be inspected
            string matchDeviceDriver = deviceKey.Replace(@"\Registry\Machine\System\CurrentControlSet\Control\Class\", "").ToLower();
            // The Class prefix is removed with a case-sensitive Replace, so it is stripped only
            // when it appears with exactly this casing. The lower-cased remainder is what each
            // monitor instance's "Driver" value is compared against below.
            Logger.Log(Logger.LogType.Info, "Driver for {0} is {1}", deviceName, matchDeviceDriver);

            // Now find this driver in the registry, and iterate subkeys to get instance IDs and EDIDs...
            using (var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\DISPLAY"))
            {
                // Enum all models (e.g. Dell U3011)
                if (key == null) return false;
                // Two-level walk: model subkeys, then instance subkeys under each. The first
                // instance whose Driver matches and that has an EDID ends the search with true.
                foreach (string modelKey in key.GetSubKeyNames())
                {
                    using (var displayKey = key.OpenSubKey(modelKey))
                    {
                        if (displayKey == null)
                            continue;

                        // Enum all instances (e.g. 4&234567&0&UID522525)
                        foreach (string instanceKey in displayKey.GetSubKeyNames())
                        {
                            string monitorDriver = "";
                            using (var monitorKey = displayKey.OpenSubKey(instanceKey))
                            {
                                if (monitorKey == null)
                                    continue;
                                // A missing or non-string Driver value gives null, which never
                                // equals the non-null matchDeviceDriver, so that instance is
                                // skipped.
                                monitorDriver = (monitorKey.GetValue("Driver") as string)?.ToLower();
                            }
                            if (monitorDriver != matchDeviceDriver)
                                continue;
                            Logger.Log(Logger.LogType.Info, "Driver {0} found for {1}", matchDeviceDriver, instanceKey);
                            // These are set as soon as the driver matches, before the EDID is
                            // found. If the search then continues and ends with false, the outs
                            // keep the last matched instance and model. GetMonitorInfos ignores
                            // them on false.
                            instanceId = instanceKey;
                            model = modelKey;
                            // The EDID lives under the instance's "Device Parameters" subkey; a
                            // missing subkey or value moves on to the next instance rather than
                            // failing.
                            using (var edidKey = displayKey.OpenSubKey($@"{instanceKey}\Device Parameters"))
                            {
                                if (edidKey == null)
                                {
                                    Logger.Log(Logger.LogType.Info, @"No device parameters subkey found for {0}", instanceKey);
                                    continue;
                                }
                                edid = edidKey.GetValue("EDID") as byte[];
                                if (edid == null)
                                {
                                    Logger.Log(Logger.LogType.Info, @"No EDID found for {0} ({1})", instanceKey, deviceName);
                                    continue;
                                }
                                Logger.Log(Logger.LogType.Info, @"EDID found in registry for {0} ({1})", instanceKey, deviceName);
                                return true;
                            }
                        }
                    }
                }
            }
            Logger.Log(Logger.LogType.Info, @"No EDID found in registry for {0}", deviceName);
            return false;
        }

        /// <summary>
        /// Byte-wise equality. The same reference, including both null, is equal. One null is not.
        /// Arrays of different length are never equal, so a 128-byte EDID never matches a 256-byte
        /// one.
        /// </summary>
        private static bool IsEqual(byte[] a, byte[] b)
        {
            if (a == b)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Two uppercase hex digits per byte with no separator. Example: {0x00, 0xFF} gives "00FF".
        /// The array must not be null, since Length is read directly.
        /// </summary>
        public static string ToString(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
                sb.Append(String.Format("{0:X2}", bytes[i]));
            return sb.ToString();
        }

        public static string GetMonitorInfosStr()
        {
            StringBuilder sb = new StringBuilder();
            SortedDictionary<string, MonitorInfo> infos = GetMonitorInfos();
            return sb.ToString();
        }

        /// <summary>
        /// Cached after the first call. Stage one reads instance ID, model and EDID from the
        /// registry for each AllScreens device. Stage two, run only when those EDIDs are unique,
        /// reads serial number, name and connection type from WMI and binds each WMI monitor to a
        /// device by comparing EDIDs. Stage three ensures each AllScreens device has an entry,
        /// fills registry values and reads the refresh rate.
        /// </summary>
        public static SortedDictionary<string, MonitorInfo> GetMonitorInfos()
        {
            if (s_monitorInfosByDeviceName != null)
                return s_monitorInfosByDeviceName;

            // A screen gets entries only when both registry lookups succeed, so all three maps
            // always hold the same device-name keys.
            SortedDictionary<string, string> monitorInstanceIDsRetrievedFromRegistryByDeviceName = new SortedDictionary<string, string>();
            SortedDictionary<string, string> monitorModelsRetrievedFromRegistryByDeviceName = new SortedDictionary<string, string>();
            SortedDictionary<string, byte[]> monitorEdidsRetrievedFromRegistryByDeviceName = new SortedDictionary<string, byte[]>();
            // Only the duplicate-EDID check turns this false. An exception during the registry
            // stage leaves it true, so WMI matching still runs on whatever the maps hold.
            bool haveAllMonitorDetailsFromRegistry = true;
            try
            {
                foreach (Screen screen in AllScreens)
                {
                    string deviceKey;
                    string deviceString;
                    // This lookup is repeated inside GetMonitorDetailsFromRegistry; this first
                    // call only lets a screen with no display-device info be skipped with its own
                    // log message.
                    if (!VideoResolutionChanger.GetDisplayDeviceInfo(screen.DeviceName, out deviceKey, out deviceString))
                    {
                        Logger.Log(Logger.LogType.Info, "Failed to retrieve display device info for {0}", screen.DeviceName);
                        continue;
                    }
                    string instanceId;
                    string model;
                    byte[] edid;
                    if (!GetMonitorDetailsFromRegistry(screen.DeviceName, out instanceId, out model, out edid))
                    {
                        Logger.Log(Logger.LogType.Info, "Failed to retrieve monitor EDID from registry for {0}", screen.DeviceName);
                        continue;
                    }
                    Logger.Log(Logger.LogType.Info, "Successfully retrieved monitor EDID from registry for {0}", screen.DeviceName);
                    monitorInstanceIDsRetrievedFromRegistryByDeviceName[screen.DeviceName] = instanceId;
                    monitorModelsRetrievedFromRegistryByDeviceName[screen.DeviceName] = model;
                    monitorEdidsRetrievedFromRegistryByDeviceName[screen.DeviceName] = edid;
                }
                // Missing EDIDs are only logged; those screens later get a fresh MonitorInfo in
                // the fill-in step.
                if (monitorEdidsRetrievedFromRegistryByDeviceName.Count != AllScreens.Length) Logger.Log(Logger.LogType.Info, "Failed to retrieve monitor EDIDs for all screens ({0} EDIDs found for {1} screens)", monitorEdidsRetrievedFromRegistryByDeviceName.Count, AllScreens.Length);

                {
                    // Pairwise comparison of every registry EDID. With three devices the pairs are
                    // (0,1), (0,2) and (1,2). One equal pair is enough to skip all WMI matching,
                    // since an EDID could then bind a monitor to the wrong screen.
                    List<string> devices = new List<string>(monitorEdidsRetrievedFromRegistryByDeviceName.Keys);
                    for (int i = 0; i < devices.Count - 1; i++)
                    {
                        for (int j = i + 1; j < devices.Count; j++)
                        {
                            if (IsEqual(monitorEdidsRetrievedFromRegistryByDeviceName[devices[i]], monitorEdidsRetrievedFromRegistryByDeviceName[devices[j]]))
                            {
                                Logger.Log(Logger.LogType.Info, "Two or more connected monitors have identical EDID data, cannot uniquely identify monitors via EDID");
                                haveAllMonitorDetailsFromRegistry = false;
                                break;
                            }
                        }
                        if (!haveAllMonitorDetailsFromRegistry)
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Catching here still lets the method build a result, so a registry failure
                // degrades to "Unknown" fields instead of an exception.
                Logger.Log(Logger.LogType.Info, "Failed to get all models and EDIDs from registry: {0}", e.ToString());
            }

            // The cache is assigned before the WMI stage fills it, so whatever is built, even
            // partially, is what every later call returns.
            s_monitorInfosByDeviceName = new SortedDictionary<string, MonitorInfo>();
            if (haveAllMonitorDetailsFromRegistry)
            {
                // Keyed by the lower-cased WMI InstanceName; the connection-type and EDID queries
                // below use the same key to find the matching entry.
                SortedDictionary<string, MonitorInfo> infosByWmiInstanceName = new SortedDictionary<string, MonitorInfo>();
                try
                {
                    ManagementObjectSearcher s = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM WmiMonitorID");
                    foreach (ManagementObject o in s.Get())
                    {
                        // A null InstanceName would become a null key, which SortedDictionary
                        // rejects with an exception. The catch below would then end this query
                        // with the entries collected so far.
                        string instanceName = o["InstanceName"]?.ToString().ToLower();
                        string serialNumber = GetStringFromUShortArray((ushort[])o["SerialNumberID"]);
                        string userFriendlyName = GetStringFromUShortArray((ushort[])o["UserFriendlyName"]);
                        Logger.Log(Logger.LogType.Info, "WmiMonitorID: {0}, {1}, {2}", instanceName, serialNumber, userFriendlyName);
                        MonitorInfo info = new MonitorInfo();
                        // Only the text before the first newline is kept, so a multi-line serial
                        // compares and stores as its first line.
                        info.SerialNumber = serialNumber.Split('\n')[0];
                        info.UserFriendlyName = userFriendlyName;
                        infosByWmiInstanceName[instanceName] = info;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LogType.Info, "Failed to get all monitor infos: {0}", e.ToString());
                }

                // Skip serial number matching in case any serial numbers are dupilcates. This causes empty serial numbers to be filled in with the ones from the configuration, perhaps also serial numbers from other monitor histories etc.
                // Also, a lot of monitors do not supply a serial number (V-Pro). In these cases I observe that the WMI does not even provide a serial number of 0.
                {
                    // Any two equal serial numbers clear the whole WMI map. Two monitors that both
                    // report an empty serial count as equal. After clearing, no WMI entry can be
                    // bound by EDID below, so every screen ends up with a fresh MonitorInfo whose
                    // SerialNumber stays "Unknown".
                    List<string> wmiInstanceNames = new List<string>(infosByWmiInstanceName.Keys);
                    for (int i = 0; i < infosByWmiInstanceName.Count - 1 ; i++)
                    {
                        for (int j = i + 1; j < wmiInstanceNames.Count; j++)
                        {
                            if (infosByWmiInstanceName[wmiInstanceNames[i]].SerialNumber == infosByWmiInstanceName[wmiInstanceNames[j]].SerialNumber)
                            {
                                Logger.Log(Logger.LogType.Info, "Two or more connected monitors have identical serial numbers, cannot uniquely identify monitors via serial number");
                                infosByWmiInstanceName.Clear();
                                break;
                            }
                        }
                        if (infosByWmiInstanceName.Count == 0)
                            break;
                    }
                }

                // Also, not EDIDs (except for V-Pro), or alternatively just model names, do not provide unique information. There can be two exact same models connected with the identical serial numbers.

                try
                {
                    // Adds the connection label only to WMI monitors still in the map; instances
                    // not found there are logged and ignored.
                    ManagementObjectSearcher s = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM WmiMonitorConnectionParams");
                    foreach (ManagementObject o in s.Get())
                    {

                        string instanceName = o["InstanceName"]?.ToString().ToLower();
                        // The "as uint?" cast yields null for a missing value or any type other
                        // than a boxed uint, which GetConnectionTypeName turns into "Unknown".
                        uint? videoOutputType = o["VideoOutputTechnology"] as uint?;
                        string typeStr = GetConnectionTypeName(videoOutputType);
                        Logger.Log(Logger.LogType.Info, "WmiMonitorConnectionParams: {0}, {1}", instanceName, typeStr);
                        MonitorInfo info;
                        if (infosByWmiInstanceName.TryGetValue(instanceName, out info))
                            info.VideoOutputTechnology = typeStr;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LogType.Info, "Failed to get monitor connection type: {0}", e.ToString());
                }

                try
                {
                    Logger.Log(Logger.LogType.Info, "Trying to match all monitor infos to screens via EDID comparison");
                    // For each WMI monitor it rebuilds the raw EDID from up to two 128-byte
                    // blocks. It then looks for a registry EDID with identical bytes, which links
                    // the WMI instance name to a screen device name.
                    ManagementObjectSearcher s = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM WmiMonitorDescriptorMethods");
                    foreach (ManagementObject o in s.Get())
                    {
                        string instanceName = o["InstanceName"]?.ToString().ToLower();
                        List<byte> edidBytes = new List<byte>();
                        for (int blockId = 0; blockId < 2; blockId++)
                        {
                            // Invoke the method
                            try
                            {
                                ManagementBaseObject inParams = o.GetMethodParameters("WmiGetMonitorRawEEdidV1Block");
                                inParams["BlockId"] = blockId; // We'll add the 1st and 2nd blocks together to form the EDID - the 1st tells us whether there is an extension block...
                                ManagementBaseObject outParams = o.InvokeMethod("WmiGetMonitorRawEEdidV1Block", inParams, null);
                                byte[] blockContent = outParams["BlockContent"] as byte[];
                                // A missing or wrongly sized block ends reading for this monitor,
                                // keeping any earlier block, so the EDID is 0, 128 or 256 bytes
                                // long.
                                if (blockContent == null || blockContent.Length != 128)
                                    break;
                                edidBytes.AddRange(blockContent);
                                // In an EDID base block, byte 126 holds the extension count. Zero
                                // means the base block is the whole EDID, so only block 0 is
                                // requested.
                                if (blockId == 0 && blockContent[126] == 0x00)
                                    break;
                            }
                            catch
                            {
                                break;
                            }
                        }
                        byte[] edid = edidBytes.ToArray();

                        bool matched = false;
                        // Device names are tried in sorted order. The first equal EDID whose WMI
                        // entry still exists binds the monitor and stops the search. Registry
                        // EDIDs were checked to be unique above, so at most one device can be
                        // equal.
                        foreach (string deviceName in monitorEdidsRetrievedFromRegistryByDeviceName.Keys)
                        {
                            Logger.Log(Logger.LogType.Info, "Trying to match screen {0} to monitor instance {1} by comparing EDIDs", deviceName, instanceName);
                            if (IsEqual(edid, monitorEdidsRetrievedFromRegistryByDeviceName[deviceName]))
                            {
                                MonitorInfo monitorInfo;
                                if (infosByWmiInstanceName.TryGetValue(instanceName, out monitorInfo))
                                {
                                    matched = true;
                                    monitorInfo.DeviceName = deviceName;
                                    // The stored Edid is the hex form of the WMI bytes, which
                                    // equal the registry bytes at this point.
                                    monitorInfo.Edid = ToString(edid);
                                    s_monitorInfosByDeviceName[deviceName] = monitorInfo;
                                    Logger.Log(Logger.LogType.Info, "Matched monitor instance {0} to screen {1}", instanceName, deviceName);
                                    break;
                                }
                            }
                        }
                        if (!matched) Logger.Log(Logger.LogType.Info, "Failed to match monitor instance {0} to any screen by EDID comparison", instanceName);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LogType.Info, "Failed to get EDIDs by instance name: {0}", e.ToString());
                }
                // Compares bound screens with WMI entries; a mismatch is only logged, and unbound
                // screens are covered by the fill-in loop below.
                if(s_monitorInfosByDeviceName.Count != infosByWmiInstanceName.Count)
                    Logger.Log(Logger.LogType.Info, "Failed to match all monitor infos to screens via EDID comparison");
            }

            // Fill in all that is missing from the registry/management object in the monitor infos...
            foreach (Screen screen  in AllScreens)
            {
                // After this step every AllScreens device has an entry, either a WMI-bound one or
                // a fresh one with "Unknown" fields. This runs even when the WMI stage was
                // skipped.
                MonitorInfo monitorInfo;
                if(!s_monitorInfosByDeviceName.TryGetValue(screen.DeviceName, out monitorInfo))
                {
                    Logger.Log(Logger.LogType.Info, "Creating missing monitor info for {0}", screen.DeviceName);
                    monitorInfo = new MonitorInfo();
                    monitorInfo.DeviceName = screen.DeviceName;
                    s_monitorInfosByDeviceName[monitorInfo.DeviceName] = monitorInfo;
                }

                // Instance ID - could be improved further when we have multiple monitors that match by EDID...
                string instanceId;
                // Registry instance ID and model are applied whether or not WMI bound the monitor,
                // keeping only the text before any newline.
                if(monitorInstanceIDsRetrievedFromRegistryByDeviceName.TryGetValue(screen.DeviceName, out instanceId))
                    monitorInfo.InstanceId = instanceId.Split('\n')[0];
                string model;
                if(monitorModelsRetrievedFromRegistryByDeviceName.TryGetValue(screen.DeviceName, out model))
                    monitorInfo.Model = model.Split('\n')[0];
                // The registry EDID is used only when no WMI-bound EDID was set; a fresh
                // MonitorInfo still holds "Unknown" here.
                if(monitorInfo.Edid == "" || monitorInfo.Edid == "Unknown")
                {
                    byte[] registryEdid;
                    if (monitorEdidsRetrievedFromRegistryByDeviceName.TryGetValue(screen.DeviceName, out registryEdid))
                    {
                        Logger.Log(Logger.LogType.Info, "Inserting missing EDID (from registry) in monitor info for {0}", screen.DeviceName);
                        monitorInfo.Edid = ToString(registryEdid);
                    }
                      
                }
            }

            // Fill in refresh rates of the matched monitors...
            foreach(MonitorInfo monitorInfo in s_monitorInfosByDeviceName.Values)
            {
                // dmSize tells EnumDisplaySettings which struct version it is given.
                // ENUM_CURRENT_SETTINGS asks for the mode in use now, and dmDisplayFrequency from
                // it becomes RefreshRateHz.
                Devmode dm = new Devmode();
                dm = new Devmode();
                dm.dmSize = (ushort)Marshal.SizeOf(typeof(Devmode));
                EnumDisplaySettings(monitorInfo.DeviceName, (int)DevmodeSettings.ENUM_CURRENT_SETTINGS, ref dm);
                monitorInfo.RefreshRateHz = (int)dm.dmDisplayFrequency;
                Logger.Log(Logger.LogType.Info, "{0} monitor refresh rate is {1} Hz", monitorInfo.DeviceName, monitorInfo.RefreshRateHz);
            }

            foreach(MonitorInfo monitorInfo in s_monitorInfosByDeviceName.Values)
                Logger.Log(Logger.LogType.Info, monitorInfo.ToString());

            return s_monitorInfosByDeviceName;
        }

        /// <summary>
        /// Returns 0 when the line has no screen or the screen has no monitor info. It builds the
        /// line map on first use through GetDisplaysByLine.
        /// </summary>
        public static int GetMonitorRefreshRateHz(int lineId)
        {
            SortedDictionary<int, Display> displaysByLine = GetDisplaysByLine();
            Display display;
            if(displaysByLine.TryGetValue(lineId, out display))
            {
                if (display.RelatedMonitorInfo != null)
                    return display.RelatedMonitorInfo.RefreshRateHz;
            }
            return 0;
        }

        public static Rectangle GetVirtualScreenBounds(int lineId)
        {
            int maxBottom = Int32.MinValue;
            foreach(Screen screen in Screen.AllScreens)
            {
                int bottom = screen.Bounds.Top + screen.Bounds.Height;
                if (maxBottom < bottom) maxBottom = bottom;
            }
            return new Rectangle((lineId - 1) * 1920, maxBottom, 1920, 1080);
        }

        /// <summary>
        /// Builds the cached line-to-Display map on first call. The first step gathers monitor
        /// infos and the configured orders, then assigns screens either by the ScreenOrder index
        /// list or by matching configured monitor tokens. Next, any screen left over goes onto an
        /// empty line. Last, it compiles the actual per-line orders and saves them, so
        /// monitor-to-line assignments survive restarts.
        /// </summary>
        public static SortedDictionary<int, Display> GetDisplaysByLine()
        {
            if (s_displaysByLine != null)
                return s_displaysByLine;

            // The same count bounds every config list read below; each of those readers normalises
            // its list to this length.
            int maxNumLines = getMaxNumSupportedLines();
            // The cache is assigned before the map is filled; the helpers called below do not read
            // it.
            s_displaysByLine = new SortedDictionary<int, Display>();

            // 1. get a mapping from device name to monitor attributes (tested on VBXA15 and Reevo amd64 W7)
            SortedDictionary<string, MonitorInfo> monitorInfos = GetMonitorInfos();

            // 2. initialize the screen selection with all screens
            List<Screen> availableScreens = new List<Screen>(AllScreens);

            // 3. retrieve the list of preferred monitor instance IDs / models / serial numbers / over-ride screen order
            string[] monitorInstanceIdsByLineOrder = GetMonitorTokenOrder("MonitorInstanceIdOrder");
            // Each token order has exactly maxNumLines entries, one per line, with "" meaning no
            // wish for that line.
            string[] monitorModelsByLineOrder = GetMonitorTokenOrder("MonitorModelOrder");
            string[] monitorSerialNumbersByLineOrder = GetMonitorTokenOrder("MonitorSerialNumberOrder");
            // ScreenOrder is always a permutation of 0..maxNumLines-1 whose values index
            // availableScreens, i.e. AllScreens order.
            List<int> screenOrderOverride = GetScreenOrder();

            // 5. fill in the screens in the desired order - the configured option should be kept
            //    apart from bug fixing, there are one.. two options to select the lines: a typical preset
            //    one that is based on the screen position (from top to bottom and from left to right).
            //    most users expect this as monitors can be a different order on startup.
            //
            //    all others are done through the instance id - this identifies the monitors by their edid
            //    hence, they will work across reboots. monitor ids must be assigned via gui/common prefs...
            LineToScreenAssignmentMode lineToScreenAssignmentMode = (LineToScreenAssignmentMode)Config.GetUInt32("lineToScreenAssignmentMode", 0u);
            if (lineToScreenAssignmentMode == LineToScreenAssignmentMode.ByScreenXY)
            {
                // Desktop area may be different from screens (eg. 3 screens streaming 1080p = 5760*1080 VDA whereas individual screens may be 1920*1080 - resulting in 1920 partial screens)...
                Logger.Log(Logger.LogType.Info, "Sorting attached displays by XY and screen order");

                // Sorted by XY - when the user or os fills data.
                int lineIndex = 1;
                for (int i = 0; i < screenOrderOverride.Count; i++)
                {
                    if (screenOrderOverride[i] < availableScreens.Count)
                    {
                        Screen screen = availableScreens[screenOrderOverride[i]];
                        MonitorInfo monitorInfo;
                        // A screen with no entry in the monitor map gets a Display with null
                        // RelatedMonitorInfo rather than being skipped.
                        if (!monitorInfos.TryGetValue(screen.DeviceName, out monitorInfo)) monitorInfo = null;
                        s_displaysByLine[lineIndex] = new Display(screen, monitorInfo);
                        lineIndex++;
                    }
                }
            }
            else
            {
                // Get a temporary map of screens to be sorted.
                SortedDictionary<string, Screen> availableScreensByName = new SortedDictionary<string, Screen>();
                // Working set of still-unassigned screens; each screen is removed once placed, so
                // no screen can be assigned to two lines.
                foreach (Screen screen in AllScreens) availableScreensByName[screen.DeviceName] = screen;
                // In the token modes the token's position is the line number, so lineIndex
                // advances for every token, even empty or unmatched ones, leaving that line empty
                // for the fill-in step.
                int lineIndex = 1;

                // From this point on: *overwrite* exiting configuration monitor settings if the user selected this one at some time before...

                if (lineToScreenAssignmentMode == LineToScreenAssignmentMode.ByMonitorInstanceID)
                {
                    Logger.Log(Logger.LogType.Info, "Sorting attached displays by monitor instance ID");
                    if (monitorInstanceIdsByLineOrder.Length == 0) Logger.Log(Logger.LogType.Info, "Desired monitor instance ID order is not configured");
                    foreach (string monitorInstanceId in monitorInstanceIdsByLineOrder)
                    {
                        if (monitorInstanceId != "")
                        {
                            bool found = false;
                            // The first monitor info, in device-name order, whose instance ID
                            // equals the token and whose screen is still free takes the line.
                            foreach (MonitorInfo info in monitorInfos.Values)
                            {
                                if (info.InstanceId == monitorInstanceId)
                                {
                                    Screen screen;
                                    if (availableScreensByName.TryGetValue(info.DeviceName, out screen))
                                    {
                                        Logger.Log(Logger.LogType.Info, "Using screen with device name {0} and monitor instance ID {1} as line {2}", info.DeviceName, info.InstanceId, lineIndex);
                                        s_displaysByLine[lineIndex] = new Display(screen, info);
                                        availableScreensByName.Remove(screen.DeviceName);
                                        found = true;
                                        break;
                                    }
                                }
                            }
                            if (!found) Logger.Log(Logger.LogType.Info, "No screen found with monitor instance ID {0} for line {1}", monitorInstanceId, lineIndex);
                        }
                        else Logger.Log(Logger.LogType.Info, "No desired monitor instance ID configured for line {0}", lineIndex);
                        lineIndex++;
                    }
                }
                else if (lineToScreenAssignmentMode == LineToScreenAssignmentMode.ByMonitorModel)
                {
                    Logger.Log(Logger.LogType.Info, "Sorting attached displays by monitor model");
                    if (monitorInstanceIdsByLineOrder.Length == 0) Logger.Log(Logger.LogType.Info, "Desired monitor model order is not configured");
                    foreach (string monitorModel in monitorModelsByLineOrder)
                    {
                        if (monitorModel != "")
                        {
                            bool found = false;
                            // When two attached monitors share a model, the first free one in
                            // device-name order goes to the first line naming that model, and the
                            // other to the next such line.
                            foreach (MonitorInfo info in monitorInfos.Values)
                            {
                                if (info.Model == monitorModel)
                                {
                                    Screen screen;
                                    if (availableScreensByName.TryGetValue(info.DeviceName, out screen))
                                    {
                                        Logger.Log(Logger.LogType.Info, "Using screen with device name {0} and monitor model {1} as line {2}", info.DeviceName, info.Model, lineIndex);
                                        s_displaysByLine[lineIndex] = new Display(screen, info);
                                        availableScreensByName.Remove(screen.DeviceName);
                                        found = true;
                                        break;
                                    }
                                }
                            }
                            if (!found) Logger.Log(Logger.LogType.Info, "No screen found with monitor model {0} for line {1}", monitorModel, lineIndex);
                        }
                        else Logger.Log(Logger.LogType.Info, "No desired monitor model configured for line {0}", lineIndex);
                        lineIndex++;
                    }
                }
                else
                {
                    Logger.Log(Logger.LogType.Info, "Sorting attached displays by monitor serial number");
                    if (monitorInstanceIdsByLineOrder.Length == 0) Logger.Log(Logger.LogType.Info, "Desired monitor serial number order is not configured");
                    foreach (string monitorSerialNumber in monitorSerialNumbersByLineOrder)
                    {
                        if (monitorSerialNumber != "")
                        {
                            bool found = false;
                            // Serial tokens are compared to MonitorInfo.SerialNumber, which stays
                            // "Unknown" for every screen whenever WMI data was dropped or
                            // unmatched; such screens are then placed by the fill-in step.
                            foreach (MonitorInfo info in monitorInfos.Values)
                            {
                                if (info.SerialNumber == monitorSerialNumber)
                                {
                                    Screen screen;
                                    if (availableScreensByName.TryGetValue(info.DeviceName, out screen))
                                    {
                                        Logger.Log(Logger.LogType.Info, "Using screen with device name {0} and monitor serial number {1} as line {2}", info.DeviceName, info.SerialNumber, lineIndex);
                                        s_displaysByLine[lineIndex] = new Display(screen, info);
                                        availableScreensByName.Remove(screen.DeviceName);
                                        found = true;
                                        break;
                                    }
                                }
                            }
                            if (!found) Logger.Log(Logger.LogType.Info, "No screen found with serial number {0} for line {1}", monitorSerialNumber, lineIndex);
                        }
                        else Logger.Log(Logger.LogType.Info, "No desired monitor serial number configured for line {0}", lineIndex);
                        lineIndex++;
                    }
                }

                // 6. make sure that all connected screens are assigned
                lineIndex = 1;
                while (availableScreensByName.Count > 0)
                {
                    if (!s_displaysByLine.ContainsKey(lineIndex))
                    {
                        foreach (Screen screen in availableScreens)
                        {
                            if (availableScreensByName.ContainsKey(screen.DeviceName))
                            {
                                Logger.Log(Logger.LogType.Info, "Filling in screen with device name {0} for line {1}", screen.DeviceName, lineIndex);
                                MonitorInfo monitorInfo;
                                if (!monitorInfos.TryGetValue(screen.DeviceName, out monitorInfo)) monitorInfo = null;
                                s_displaysByLine[lineIndex] = new Display(screen, monitorInfo);
                                availableScreensByName.Remove(screen.DeviceName);
                                break;
                            }
                        }
                    }
                    lineIndex++;
                }
            }

            // Builds one entry per line from 1 to maxNumLines for the screen index and each token
            // kind. These lists replace the config values, so populated lines record what is
            // attached now and empty lines keep what was configured before.
            Logger.Log(Logger.LogType.Info, "Compiling actual monitor orders");
            List<int> actualScreenIndexOrder = new List<int>();
            List<string> actualMonitorInstanceIdOrder = new List<string>();
            List<string> actualMonitorModelOrder = new List<string>();
            List<string> actualMonitorSerialNumberOrder = new List<string>();
            for (int lineIndex = 1; lineIndex <= maxNumLines; lineIndex++)
            {
                if (s_displaysByLine.ContainsKey(lineIndex))
                {
                    Display display = s_displaysByLine[lineIndex];
                    // Position of the line's screen within AllScreens order, which is the index
                    // space ScreenOrder uses.
                    display.OriginalScreenByXYIndex = availableScreens.IndexOf(display.RelatedScreen);
                    Logger.Log(Logger.LogType.Info, "Line {0} is populated with screen {1}", lineIndex, display.OriginalScreenByXYIndex);
                    actualScreenIndexOrder.Add(display.OriginalScreenByXYIndex);
                    if (display.RelatedMonitorInfo != null)
                    {
                        MonitorInfo monitorInfo = display.RelatedMonitorInfo;
                        // "Unknown" is the MonitorInfo default and is saved as an empty token so
                        // it never becomes a wish that matches some other unknown monitor.
                        if (monitorInfo.InstanceId == "Unknown")
                        {
                            Logger.Log(Logger.LogType.Info, "Line {0} has no monitor instance ID", lineIndex);
                            actualMonitorInstanceIdOrder.Add("");
                        }
                        else
                        {
                            Logger.Log(Logger.LogType.Info, "Line {0} features monitor instance ID {1}", lineIndex, monitorInfo.InstanceId);
                            actualMonitorInstanceIdOrder.Add(monitorInfo.InstanceId);
                        }
                        if (monitorInfo.Model == "Unknown")
                        {
                            Logger.Log(Logger.LogType.Info, "Line {0} has no monitor model", lineIndex);
                            actualMonitorModelOrder.Add("");
                        }
                        else
                        {
                            Logger.Log(Logger.LogType.Info, "Line {0} features monitor model {1}", lineIndex, monitorInfo.Model);
                            actualMonitorModelOrder.Add(monitorInfo.Model);
                        }
                        if (monitorInfo.SerialNumber == "Unknown")
                        {
                            Logger.Log(Logger.LogType.Info, "Line {0} has no monitor serial number", lineIndex);
                            actualMonitorSerialNumberOrder.Add("");
                        }
                        else
                        {
                            Logger.Log(Logger.LogType.Info, "Line {0} features monitor serial number {1}", lineIndex, monitorInfo.SerialNumber);
                            actualMonitorSerialNumberOrder.Add(monitorInfo.SerialNumber);
                        }
                    }
                    else
                    {
                        Logger.Log(Logger.LogType.Info, "Line {0} has no related monitor info", lineIndex);
                        actualMonitorInstanceIdOrder.Add("");
                        actualMonitorModelOrder.Add("");
                        actualMonitorSerialNumberOrder.Add("");
                    }
                }
                else
                {
                    // An empty line keeps its previously configured token, so a detached monitor
                    // gets its line back when reattached. The token is dropped when an earlier
                    // line in the new list already holds it. Since Contains("") is true once any
                    // empty token was added, an empty previous token stays empty either way.
                    Logger.Log(Logger.LogType.Info, "Line {0} is not populated with a screen, trying to fill in previous values from config for monitor order", lineIndex);
                    // -1 marks a line with no screen; the next loop replaces every such mark so
                    // the saved ScreenOrder stays a permutation.
                    actualScreenIndexOrder.Add(-1);
                    string previousMonitorInstanceId = monitorInstanceIdsByLineOrder[lineIndex - 1];
                    if (actualMonitorInstanceIdOrder.Contains(previousMonitorInstanceId))
                    {
                        if(previousMonitorInstanceId != "") Logger.Log(Logger.LogType.Info, "Previous monitor instance ID {0} of line {1} duplicates a monitor instance ID", previousMonitorInstanceId, lineIndex);
                        actualMonitorInstanceIdOrder.Add("");
                    }
                    else
                    {
                        Logger.Log(Logger.LogType.Info, "Filling in previous monitor instance ID {0} for line {1}", previousMonitorInstanceId, lineIndex);
                        actualMonitorInstanceIdOrder.Add(previousMonitorInstanceId);
                    }
                    string previousMonitorModel = monitorModelsByLineOrder[lineIndex - 1];
                    if (actualMonitorModelOrder.Contains(previousMonitorModel))
                    {
                        if (previousMonitorModel != "") Logger.Log(Logger.LogType.Info, "Previous monitor model {0} of line {1} duplicates a monitor model", previousMonitorModel, lineIndex);
                        actualMonitorModelOrder.Add("");
                    }
                    else
                    {
                        Logger.Log(Logger.LogType.Info, "Filling in previous monitor model {0} for line {1}", previousMonitorModel, lineIndex);
                        actualMonitorModelOrder.Add(previousMonitorModel);
                    }
                    string previousMonitorSerialNumber = monitorSerialNumbersByLineOrder[lineIndex - 1];
                    if (actualMonitorSerialNumberOrder.Contains(previousMonitorSerialNumber))
                    {
                        if (previousMonitorSerialNumber != "") Logger.Log(Logger.LogType.Info, "Previous monitor serial number {0} of line {1} duplicates a monitor serial number", previousMonitorSerialNumber, lineIndex);
                        actualMonitorSerialNumberOrder.Add("");
                    }
                    else
                    {
                        Logger.Log(Logger.LogType.Info, "Filling in previous monitor serial number {0} for line {1}", previousMonitorSerialNumber, lineIndex);
                        actualMonitorSerialNumberOrder.Add(previousMonitorSerialNumber);
                    }
                }
            }

            // Each empty line gets its old ScreenOrder value when no other line uses it yet,
            // otherwise the smallest unused index. Example: actual [1, -1, 0] with old order [0,
            // 2, 1] becomes [1, 2, 0].
            for(int index = 0; index < maxNumLines; index++)
            {
                if (actualScreenIndexOrder[index] < 0)
                {
                    Logger.Log(Logger.LogType.Info, "Trying to fill in previous screen index for line {0}", index + 1);
                    bool done = false;
                    if (index < screenOrderOverride.Count)
                    {
                        int previousIndex = screenOrderOverride[index];
                        if (!actualScreenIndexOrder.Contains(previousIndex))
                        {
                            Logger.Log(Logger.LogType.Info, "Successfully filled in previous screen index {0} for line {1}", previousIndex, index + 1);
                            actualScreenIndexOrder[index] = previousIndex;
                            done = true;
                        }
                    }
                    if (!done)
                    {
                        Logger.Log(Logger.LogType.Info, "Failed to fill in previous screen index for line {0}, using next-best screen", index + 1);
                        for (int fillerIndex = 0; fillerIndex < maxNumLines; fillerIndex++)
                        {
                            if (!actualScreenIndexOrder.Contains(fillerIndex))
                            {
                                Logger.Log(Logger.LogType.Info, "Filled in next-best screen index {0} for line {1}", fillerIndex, index + 1);
                                actualScreenIndexOrder[index] = fillerIndex;
                                break;
                            }
                        }
                    }
                }
            }
            // In ByScreenXY mode the configured ScreenOrder is the input and stays untouched; the
            // token modes write back the order they produced.
            if (lineToScreenAssignmentMode != LineToScreenAssignmentMode.ByScreenXY) SetScreenOrder(actualScreenIndexOrder);

            // 7. store order/instance ids as updated over the current config to remember monitor-instance-to-line assignments after reboots (monitor detach/replace use case)
            SetMonitorTokenOrder("MonitorInstanceIdOrder", actualMonitorInstanceIdOrder);
            // Each list has exactly maxNumLines entries, so the next GetMonitorTokenOrder call
            // reads them back without padding or trimming.
            SetMonitorTokenOrder("MonitorModelOrder", actualMonitorModelOrder);
            SetMonitorTokenOrder("MonitorSerialNumberOrder", actualMonitorSerialNumberOrder);

            return s_displaysByLine;
        }

        /// <summary>
        /// Sort key is Y * 1,000,000 + X, giving top-to-bottom then left-to-right order. Example:
        /// (0,0) is 0, (1920,0) is 1920, (0,1080) is 1,080,000,000, and (-1920,0) is -1920, which
        /// sorts first. Two screens with the same origin share a key, so the later one replaces the
        /// earlier.
        /// </summary>
        private static List<Screen> GetScreensSortedByXY()
        {
            Logger.Log(Logger.LogType.Info, "Sorting {0} accessible screens by XY", Screen.AllScreens.Length);
            SortedDictionary<long, Screen> screensByXY = new SortedDictionary<long, Screen>();
            foreach (Screen screen in Screen.AllScreens)
                screensByXY[screen.Bounds.Y * 1000000L + screen.Bounds.X] = screen;
            return new List<Screen>(screensByXY.Values);
        }

        /// <summary>
        /// Cached list of screens the viewer uses. Indexes from "ActiveScreens" select from the
        /// XY-sorted OS screens in the config's own order, so "1@0" yields the second screen first.
        /// Indexes past the attached count are logged and skipped. When nothing matches, XY index 0
        /// is used, so the result has at least one screen whenever the OS reports any.
        /// </summary>
        public static Screen[] AllScreens
        {
            get
            {
                if (s_allScreens != null)
                    return s_allScreens;

                // 1. retrieve the list of active screen indexes from config
                List<int> activeScreenIndexes = GetActiveScreens();

                // 2. get accessible screens - and sort them by XY
                List<Screen> availableScreens = GetScreensSortedByXY();

                // 3. form an array of actually available and active screens...
                List<Screen> usedScreens = new List<Screen>();
                foreach (int activeScreenIndex in activeScreenIndexes)
                {
                    if (activeScreenIndex < availableScreens.Count)
                        usedScreens.Add(availableScreens[activeScreenIndex]);
                    else Logger.Log(Logger.LogType.Info, "Desired screen with index {0} is not available", activeScreenIndex);
                }
                // 4. return one screen as a last resort...
                if (usedScreens.Count == 0)
                {
                    Logger.Log(Logger.LogType.Info, "No matching active screens found, using screen with index 0 as fallback");
                    usedScreens.Add(availableScreens[0]);
                }

                s_allScreens = usedScreens.ToArray();
                return s_allScreens;
            }
        }

        /// <summary>
        /// Counts the active screens in AllScreens, not every screen the OS reports.
        /// </summary>
        public static int GetScreenCount()
        {
            return AllScreens.Length;
        }

        public static string[] GetMonitorTokenOrder(string name)
        {
            int maxNumLines = getMaxNumSupportedLines();
            string tokenList = Config.GetString(name);
            if (tokenList == "" && maxNumLines > 1)
            {
                for (int i = 1; i < maxNumLines; i++) tokenList += "@||@";
                Config.SetString(name, tokenList); // @|| should not be inside 'id's (EDID contains @'s and |'s but unlikely to sequence @||@ together)
                // The recursion ends because the value just saved has the right token count and is
                // no longer empty; with one line "" already is the one empty token.
                return GetMonitorTokenOrder(name);
            }
            // The separator is replaced by a newline before splitting, since string.Split here
            // takes single characters.
            string[] tokens = tokenList.Replace("@||@", "\n").Split('\n');
            if (tokens.Length != maxNumLines)
            {
                tokenList = tokens[0];
                for (int i = 1; i < maxNumLines; i++)
                {
                    tokenList += "@||@";
                    if (i < tokens.Length) tokenList += tokens[i];
                }
                Config.SetString(name, tokenList);
                return GetMonitorTokenOrder(name);
            }
            return tokens;
        }

        /// <summary>
        /// Reads "ScreenOrder" as '@'-joined line indexes. A wrong count, a non-integer, an
        /// out-of-range value or a duplicate resets the key to "", and the recursive call rebuilds
        /// it as the identity order. Example with three lines: "0@0@2" has only two distinct
        /// values, so it becomes "0@1@2". The result is always a permutation of 0..maxNumLines-1.
        /// </summary>
        public static List<int> GetScreenOrder()
        {
            int maxNumLines = getMaxNumSupportedLines();
            string configScreenOrder = Config.GetString("ScreenOrder");
            if (configScreenOrder == "")
            {
                // assume identity assignment unless otherwise specified.
                for (int i = 0; i < maxNumLines; i++)
                {
                    if (configScreenOrder.Length > 0)
                        configScreenOrder += '@';
                    configScreenOrder += i.ToString();
                }
                Config.SetString("ScreenOrder", configScreenOrder);
                return GetScreenOrder();
            }

            // assume the seemingly correct configuration saved earlier...
            string[] configScreenOrderTokens = configScreenOrder.Split('@');
            if (configScreenOrderTokens.Length != maxNumLines)
            {
                Config.SetString("ScreenOrder", "");
                return GetScreenOrder();
            }
            List<int> result = new List<int>();
            Dictionary<int, int> uniqueIndexCheck = new Dictionary<int, int>();
            foreach (string s in configScreenOrderTokens)
            {
                int j;
                if (!int.TryParse(s, out j))
                {
                    Config.SetString("ScreenOrder", "");
                    return GetScreenOrder();
                }
                if (j < 0 || j >= maxNumLines)
                {
                    Config.SetString("ScreenOrder", "");
                    return GetScreenOrder();
                }
                result.Add(j);
                uniqueIndexCheck[j] = j;
            }

            if (uniqueIndexCheck.Count != maxNumLines)
            {
                Config.SetString("ScreenOrder", "");
                return GetScreenOrder();
            }

            return result;
        }

        /// <summary>
        /// Reads "ActiveScreens" as '@'-joined screen indexes in the order they should be used,
        /// defaulting to the identity list. Unlike ScreenOrder, it may be shorter than maxNumLines.
        /// Bad or duplicate values reset it to the identity list.
        /// </summary>
        private static List<int> GetActiveScreens()
        {
            int maxNumLines = getMaxNumSupportedLines();
            string configActiveScreens = Config.GetString("ActiveScreens");
            if (configActiveScreens == "")
            {
                // assume identity assignment unless otherwise specified.
                for (int i = 0; i < maxNumLines; i++)
                {
                    if (configActiveScreens.Length > 0)
                        configActiveScreens += '@';
                    configActiveScreens += i.ToString();
                }
                Config.SetString("ActiveScreens", configActiveScreens);
                return GetActiveScreens();
            }

            // avoid too many screens becoming active
            string[] configActiveScreensTokens = configActiveScreens.Split('@');
            // Caps how many indexes are taken. Example: four lines, "2@0@3@1" and
            // "maxNumActiveDisplays" 2 give [2, 0]. Tokens after the cap are not parsed or
            // checked.
            int maxNumActiveScreens = Config.GetInt32("maxNumActiveDisplays", maxNumLines);
            if(maxNumActiveScreens < maxNumLines) Logger.Log(Logger.LogType.Info, "Restricting number of active screens from {0} to {1}", maxNumLines, maxNumActiveScreens);

            // assume the seemingly correct configuration saved earlier...
            List<int> result = new List<int>();
            Dictionary<int, int> uniqueIndexCheck = new Dictionary<int, int>();
            foreach (string s in configActiveScreensTokens)
            {
                int j;
                if (!int.TryParse(s, out j))
                {
                    Config.SetString("ActiveScreens", "");
                    return GetActiveScreens();
                }
                if (j < 0 || j >= maxNumLines)
                {
                    Config.SetString("ActiveScreens", "");
                    return GetActiveScreens();
                }
                Logger.Log(Logger.LogType.Info, "Screen with index {0} shall be used as active screen when connected", j);
                result.Add(j);
                uniqueIndexCheck[j] = j;
                if (result.Count == maxNumActiveScreens)
                    break;
            }
            // A duplicate index leaves fewer distinct keys than entries, e.g. "1@1" gives 1
            // against 2, and triggers the reset.
            if (uniqueIndexCheck.Count != result.Count)
            {
                Config.SetString("ActiveScreens", "");
                return GetActiveScreens();
            }
            return result;
        }

        /// <summary>
        /// Writes the order in the '@'-joined form GetScreenOrder parses. Example: [1, 2, 0] gives
        /// "1@2@0". No validation happens here; a bad value is reset on the next read.
        /// </summary>
        public static void SetScreenOrder(List<int> screenOrder)
        {
            string s = "";
            for (int i = 0; i < screenOrder.Count; i++)
            {
                if (s.Length > 0)
                    s += '@';
                s += screenOrder[i].ToString();
            }
            Config.SetString("ScreenOrder", s);
        }

        /// <summary>
        /// Joins tokens with "@||@" in the form GetMonitorTokenOrder splits. Three empty tokens
        /// give "@||@@||@", which reads back as three empty tokens.
        /// </summary>
        public static void SetMonitorTokenOrder(string name, List<string> monitorTokens)
        {
            string s = "";
            for (int i = 0; i < monitorTokens.Count; i++)
            {
                if (s.Length > 0)
                    s += "@||@";
                s += monitorTokens[i];
            }
            Config.SetString(name, s);
        }

        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Set once by the constructor. RelatedMonitorInfo may be null when the monitor map had no
        /// entry for the screen's device name.
        /// </summary>
        public Screen RelatedScreen { get; private set; }
        public MonitorInfo RelatedMonitorInfo { get; private set; }
        /// <summary>
        /// Position of RelatedScreen in AllScreens order, written by GetDisplaysByLine for each
        /// populated line up to maxNumLines.
        /// </summary>
        public int OriginalScreenByXYIndex { get; set; }
        #endregion

        /// <summary>
        /// Sequential layout matching the native RECT passed by reference to the
        /// monitor-enumeration callback.
        /// </summary>
        public struct RectStruct
        {
            public int left, top, right, bottom;
        }

        /// <summary>
        /// Native POINTL layout of two 4-byte integers, used for Devmode.dmPosition.
        /// </summary>
        public struct Pointl
        {
            [MarshalAs(UnmanagedType.I4)]
            public int x;
            [MarshalAs(UnmanagedType.I4)]
            public int y;
        }

        public struct MonitorDetail
        {
            public int RefreshRate;
        }
        #region Variables
        /// <summary>
        /// Caches filled on the first call of GetMonitorInfos, GetDisplaysByLine and AllScreens
        /// respectively; nothing in this class resets them, so later config or hardware changes are
        /// not seen by these methods.
        /// </summary>
        private static SortedDictionary<string, MonitorInfo> s_monitorInfosByDeviceName = null;
        private static SortedDictionary<int, Display> s_displaysByLine = null;
        private static Screen[] s_allScreens = null;
        #endregion
    }
}
