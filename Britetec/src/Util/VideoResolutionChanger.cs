/*
 * Picks and applies display modes for a named display device through the Win32 display-settings
 * calls. SetBest and Set1080p60 read the device's mode list with GetModes, rank the modes with
 * FindBest, and compare the result with the current mode from GetCurrent. SetOrientation edits a
 * copy of the current mode. Both paths end in Apply, which writes only the fields named in
 * dmFields. GetAspect and GetDisplayDeviceInfo are standalone helpers that share no state with the
 * rest.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Britetec.VidosLite.Viewer;
using Devmode = Britetec.VidosLite.Viewer.Display.Devmode;
using DevmodeFlags = Britetec.VidosLite.Viewer.Display.DevmodeFlags;
using DevmodeSettings = Britetec.VidosLite.Viewer.Display.DevmodeSettings;

namespace Britetec.Util
{
    /// <summary>
    /// Selects display modes and orientations of a screen through the Win32 display settings.
    /// Every method returns false when the mode cannot be read or set.
    /// </summary>
    public class VideoResolutionChanger
    {
        // methods ---------------------------------------------------------------------

        /// <summary>
        /// Reduces a size to its aspect ratio, e.g. 1920x1080 gives 16x9.
        /// </summary>
        public static void GetAspect(int width, int height, out int aspectWidth, out int aspectHeight)
        {
            // Euclid's algorithm leaves the greatest common divisor in a. For 1920x1080 the pairs
            // run (1920,1080), (1080,840), (840,240), (240,120), (120,0), so a is 120.
            int a = Math.Abs(width), b = Math.Abs(height);
            while (b != 0)
            {
                int t = a % b;
                a = b;
                b = t;
            }
            // a is 0 only when both sizes are 0; dividing by 1 then gives 0x0 instead of a
            // division by zero.
            if (a == 0)
                a = 1;
            // The original signed values are divided by a positive divisor, so a negative input
            // keeps its sign in the result.
            aspectWidth = width / a;
            aspectHeight = height / a;
        }

        /// <summary>
        /// Returns the registry key and description of the monitor attached to the display device
        /// (e.g. "\\.\DISPLAY1").
        /// </summary>
        public static bool GetDisplayDeviceInfo(string deviceName, out string deviceKey, out string deviceString)
        {
            deviceKey = "";
            deviceString = "";
            try
            {
                DisplayDevice device = new DisplayDevice();
                // cb must hold the struct size before the call; the API reads it to know how large
                // the buffer is.
                device.cb = Marshal.SizeOf(typeof(DisplayDevice));
                // Passing the adapter name with index 0 asks for the first monitor attached to
                // that adapter, not for the adapter itself.
                if (!EnumDisplayDevices(deviceName, 0, ref device, 0))
                    return false;
                deviceKey = device.DeviceKey;
                deviceString = device.DeviceString;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Error, "Failed to get display device info for {0}: {1}", deviceName, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Rotates the screen; width and height are swapped when it turns between landscape and
        /// portrait. None leaves it as the desktop has it.
        /// </summary>
        public bool SetOrientation(DisplayOrientationMode mode, string deviceName)
        {
            // A mode outside the four rotations only counts as success when it is None, which
            // means the screen is left alone.
            if (mode < DisplayOrientationMode.Landscape || mode > DisplayOrientationMode.PortraitRotated)
                return mode == DisplayOrientationMode.None;

            Devmode current;
            if (!GetCurrent(deviceName, out current))
                return false;

            uint orientation = (uint)mode - 1; // DMDO_DEFAULT, DMDO_90, DMDO_180, DMDO_270
            if (current.dmDisplayOrientation == orientation)
                return true;

            // Bit 0 of the orientation tells 0/180 apart from 90/270, so width and height are
            // swapped only when the screen turns between those pairs. For example, 1920x1080 at
            // orientation 0 becomes 1080x1920 at orientation 1, but stays 1920x1080 at orientation
            // 2.
            if ((current.dmDisplayOrientation & 1) != (orientation & 1))
            {
                uint width = current.dmPelsWidth;
                current.dmPelsWidth = current.dmPelsHeight;
                current.dmPelsHeight = width;
            }
            current.dmDisplayOrientation = orientation;
            // Only these three fields are marked as valid, so the rest of the copied current mode
            // is not applied.
            current.dmFields = DevmodeFlags.DM_PELSWIDTH | DevmodeFlags.DM_PELSHEIGHT | c_DM_DISPLAYORIENTATION;
            return Apply(deviceName, current);
        }

        /// <summary>
        /// Selects the mode that the automatic resolution mode asks for; where the screen does not
        /// offer it, the largest mode at the highest refresh rate is taken. When at least
        /// limitToSuppress4k60ForMultiMonitor screens are attached (0 = never), modes above
        /// 1920x1200 run at no more than 30 Hz; isLimited tells that this limit changed the choice.
        /// </summary>
        public bool SetBest(AutomaticVideoResolutionMode mode, string deviceName, int limitToSuppress4k60ForMultiMonitor, out bool isLimited)
        {
            // isLimited must be assigned on every path, including the early returns.
            isLimited = false;
            List<Devmode> modes = GetModes(deviceName);
            if (modes.Count == 0)
                return false;

            // A width and height of 0 let FindBest accept any size, so the largest mode wins.
            int width = 0, height = 0, frequency = 0;
            switch (mode)
            {
                case AutomaticVideoResolutionMode.BestAt60Hz: frequency = 60; break;
                case AutomaticVideoResolutionMode.BestAt50Hz: frequency = 50; break;
                case AutomaticVideoResolutionMode.BestAt30Hz: frequency = 30; break;
                case AutomaticVideoResolutionMode.BestAt1080p60: width = 1920; height = 1080; frequency = 60; break;
                case AutomaticVideoResolutionMode.BestAt1080p50: width = 1920; height = 1080; frequency = 50; break;
                case AutomaticVideoResolutionMode.BestAt720p60: width = 1280; height = 720; frequency = 60; break;
                case AutomaticVideoResolutionMode.BestAt720p50: width = 1280; height = 720; frequency = 50; break;
                case AutomaticVideoResolutionMode.BestNative60Hz: frequency = 60; break;
                case AutomaticVideoResolutionMode.BestNative50Hz: frequency = 50; break;
                default: return false;
            }
            if (mode == AutomaticVideoResolutionMode.BestNative60Hz || mode == AutomaticVideoResolutionMode.BestNative50Hz)
            {
                // The native (preferred) mode is the largest one the monitor reports.
                Devmode largest = modes[0];
                // Ties in pixel count keep the earlier mode, because only a strictly larger area
                // replaces it.
                foreach (Devmode m in modes)
                    if ((long)m.dmPelsWidth * m.dmPelsHeight > (long)largest.dmPelsWidth * largest.dmPelsHeight)
                        largest = m;
                width = (int)largest.dmPelsWidth;
                height = (int)largest.dmPelsHeight;
            }

            // When the limit is 0, suppression is off whatever the screen count. When the limit is
            // 2 and two screens are attached, it is on.
            bool suppress4k60 = limitToSuppress4k60ForMultiMonitor > 0 && Screen.AllScreens.Length >= limitToSuppress4k60ForMultiMonitor;
            // The unrestricted pick is kept only so it can be compared with the restricted one for
            // isLimited.
            Devmode? best = FindBest(modes, width, height, frequency, false);
            // This returns null only when there are no modes or when every mode was skipped by the
            // 30 Hz limit.
            Devmode? chosen = suppress4k60 ? FindBest(modes, width, height, frequency, true) : best;
            if (chosen == null)
                return false;
            if (best != null && !SameMode(best.Value, chosen.Value))
                isLimited = true;

            Devmode current;
            // When the screen already runs the chosen size and rate, nothing is applied. SameMode
            // ignores colour depth, so a depth-only difference is not applied either.
            if (GetCurrent(deviceName, out current) && SameMode(current, chosen.Value))
                return true;

            Devmode target = chosen.Value;
            // Colour depth is written along with size and rate, so the enumerated mode is applied
            // as a whole.
            target.dmFields = DevmodeFlags.DM_PELSWIDTH | DevmodeFlags.DM_PELSHEIGHT | DevmodeFlags.DM_DISPLAYFREQUENCY | DevmodeFlags.DM_BITSPERPEL;
            Logger.Log(Logger.LogType.Info, "Setting {0} to {1}x{2}@{3}Hz", deviceName, target.dmPelsWidth, target.dmPelsHeight, target.dmDisplayFrequency);
            return Apply(deviceName, target);
        }

        /// <summary>
        /// Selects 1920x1080 at 60 Hz, or the best mode near it.
        /// </summary>
        public bool Set1080p60(string deviceName)
        {
            bool isLimited;
            // A limit of 0 turns the multi-monitor 30 Hz limit off, so isLimited always stays
            // false here.
            return SetBest(AutomaticVideoResolutionMode.BestAt1080p60, deviceName, 0, out isLimited);
        }

        /// <summary>
        /// Picks the wanted size (0 = any, then the largest) at the wanted refresh rate. Without an
        /// exact match it takes the largest mode, preferring the wanted rate, then the highest.
        /// </summary>
        static Devmode? FindBest(List<Devmode> modes, int width, int height, int frequency, bool suppress4k60)
        {
            Devmode? best = null;
            // The starting value is -1 because every score is zero or more, so the first mode that
            // is not skipped always becomes the best.
            long bestScore = -1;
            foreach (Devmode m in modes)
            {
                // The unsigned product is compared with 2,304,000. For example, 3840x2160 gives
                // 8,294,400, so at 60 Hz that mode is skipped while suppression is on.
                bool isLarge = m.dmPelsWidth * m.dmPelsHeight > 1920 * 1200;
                if (suppress4k60 && isLarge && m.dmDisplayFrequency > 30)
                    continue;

                // The score ranks a size match above a rate match, then pixel count, then refresh
                // rate and colour depth. Rate and depth are each capped at 255 so they stay in
                // their own 8-bit fields. For a wanted 1920x1080@60, a 1920x1080@60 mode sets both
                // top bits and beats 3840x2160@30, which sets neither.
                bool sizeMatches = width == 0 || (m.dmPelsWidth == width && m.dmPelsHeight == height);
                bool frequencyMatches = m.dmDisplayFrequency == frequency;
                // Size match first, then rate match, then pixel count, rate and colour depth.
                long score = ((sizeMatches ? 1L : 0L) << 62) | ((frequencyMatches ? 1L : 0L) << 61)
                    | ((long)m.dmPelsWidth * m.dmPelsHeight << 16) | ((long)Math.Min(m.dmDisplayFrequency, 255u) << 8) | Math.Min(m.dmBitsPerPel, 255u);
                // A strictly greater score is required, so among equal scores the first listed
                // mode is kept.
                if (score > bestScore)
                {
                    bestScore = score;
                    best = m;
                }
            }
            return best;
        }

        /// <summary>
        /// Colour depth is not compared, so two modes that differ only in depth count as the same.
        /// </summary>
        static bool SameMode(Devmode a, Devmode b)
        {
            return a.dmPelsWidth == b.dmPelsWidth && a.dmPelsHeight == b.dmPelsHeight && a.dmDisplayFrequency == b.dmDisplayFrequency;
        }

        static List<Devmode> GetModes(string deviceName)
        {
            List<Devmode> modes = new List<Devmode>();
            try
            {
                // Indices are read from 0 upward until the API reports no more modes; each index
                // gets a fresh structure with dmSize set.
                for (int i = 0; ; i++)
                {
                    Devmode dm = NewDevmode();
                    if (!Display.EnumDisplaySettings(deviceName, i, ref dm))
                        break;
                    modes.Add(dm);
                }
            }
            catch (Exception ex)
            {
                // After an exception, the modes gathered so far are still returned; an empty list
                // makes SetBest fail.
                Logger.Log(Logger.LogType.Error, "Failed to enumerate display modes of {0}: {1}", deviceName, ex.Message);
            }
            return modes;
        }

        static bool GetCurrent(string deviceName, out Devmode current)
        {
            current = NewDevmode();
            try
            {
                // The special index ENUM_CURRENT_SETTINGS asks for the mode in use instead of an
                // entry of the mode list.
                return Display.EnumDisplaySettings(deviceName, (int)DevmodeSettings.ENUM_CURRENT_SETTINGS, ref current);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Error, "Failed to read display mode of {0}: {1}", deviceName, ex.Message);
                return false;
            }
        }

        static bool Apply(string deviceName, Devmode mode)
        {
            try
            {
                // CDS_UPDATEREGISTRY applies the mode and also stores it, so it stays in effect
                // after a restart.
                int result = ChangeDisplaySettingsEx(deviceName, ref mode, IntPtr.Zero, CDS_UPDATEREGISTRY, IntPtr.Zero);
                if (result != DISP_CHANGE_SUCCESSFUL)
                    Logger.Log(Logger.LogType.Error, "Changing display settings of {0} failed with {1}", deviceName, result);
                return result == DISP_CHANGE_SUCCESSFUL;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Error, "Failed to change display settings of {0}: {1}", deviceName, ex.Message);
                return false;
            }
        }

        static Devmode NewDevmode()
        {
            Devmode dm = new Devmode();
            dm.dmDeviceName = "";
            dm.dmFormName = "";
            // dmSize tells the API which version of the structure it receives; the enumeration and
            // change calls rely on it.
            dm.dmSize = (ushort)Marshal.SizeOf(typeof(Devmode));
            return dm;
        }

        // native ----------------------------------------------------------------------

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        struct DisplayDevice
        {
            /// <summary>
            /// cb has to equal the marshalled size of this ANSI layout; the string fields are fixed
            /// character arrays of 32 and 128.
            /// </summary>
            public int cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;
            public int StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        }

        /// <summary>
        /// No CharSet is given, so the import defaults to ANSI, which matches the ANSI layout of
        /// DisplayDevice.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DisplayDevice lpDisplayDevice, uint dwFlags);

        [DllImport("user32.dll")]
        static extern int ChangeDisplaySettingsEx(string lpszDeviceName, ref Devmode lpDevMode, IntPtr hwnd, uint dwflags, IntPtr lParam);

        // constants -------------------------------------------------------------------

        const DevmodeFlags c_DM_DISPLAYORIENTATION = (DevmodeFlags)0x00000080;
        /// <summary>
        /// These are the Win32 values: 1 makes ChangeDisplaySettingsEx persist the change, and 0 is
        /// its only success code.
        /// </summary>
        const uint CDS_UPDATEREGISTRY = 0x00000001;
        const int DISP_CHANGE_SUCCESSFUL = 0;
    }
}
