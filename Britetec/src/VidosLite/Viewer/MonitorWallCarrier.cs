using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// The program's core. It opens the configuration, the licences and the displays, opens a main
    /// form for each licensed line, runs the regulators, keyboards and overlays, passes the user's
    /// input on and ends the program. Its members run on the UI thread; InitiateShutdown and the
    /// restart may be called from any thread.
    /// </summary>
    public static class MonitorWallCarrier
    {
        // start -----------------------------------------------------------------------

        /// <summary>
        /// Starts the program on the UI thread; Application.Run then runs it until InitiateShutdown.
        /// Only the lines that the licence grants get a main form.
        /// </summary>
        public static void Start(string[] args)
        {
            Prepare(args);

            SortedDictionary<int, Display> licensedDisplaysByLine = new SortedDictionary<int, Display>();
            int licenseCount = s_licenseManager.GetLicenseCount(LicenseManager.LicenseType.MonitorWall);
            foreach (KeyValuePair<int, Display> line in Display.GetDisplaysByLine())
            {
                if (s_licenseManager.HasLicense(line.Key))
                    licensedDisplaysByLine[line.Key] = line.Value;
                else
                    Logger.Log(Logger.LogType.Warning, "Line {0} is not licensed (MonitorWall licence count {1}), no window is opened for it", line.Key, licenseCount);
            }
            Logger.Log(Logger.LogType.Info, "{0} of {1} line(s) licensed", licensedDisplaysByLine.Count, Display.GetDisplaysByLine().Count);

            Run(licensedDisplaysByLine);
        }

        /// <summary>
        /// Opens the configuration and the licences, sets the displays and starts the regulators.
        /// </summary>
        public static void Prepare(string[] args)
        {
            s_args = new List<string>(args);
            s_uiThread = Thread.CurrentThread;
            s_uiContext = new WindowsFormsSynchronizationContext();

            Logger.Log(Logger.LogType.Info, "Viewer starting");
            if (!Config.Init())
                Logger.Log(Logger.LogType.Error, "Failed to open the configuration in {0}", Config.GetConfDir());

            DeviceEnvironment device = DeviceEnvironment.GetInstance();
            uint variantID = device.VariantID;
            Config.SetUInt32("VariantID", variantID, false);
            Config.SetUInt32("softwareVersion", device.MonitorWallSoftwareVersionUint32, false);

            s_licenseManager = LicenseManager.GetInstance();
            string licenseInfo = s_licenseManager.GetLicenseInfoLong();
            Logger.Log(Logger.LogType.Info, "Licences: {0}", licenseInfo == "" ? "none" : licenseInfo);
            IsEmbeddedDevice = s_licenseManager.GetLicenseCount(LicenseManager.LicenseType.MIVOTRADevice) > 0 ||
                               s_licenseManager.GetLicenseCount(LicenseManager.LicenseType.IxdalinDevice) > 0;
            Config.SetInt32("numLicensedKeyboards", s_licenseManager.GetLicenseCount(LicenseManager.LicenseType.MatrixKeyboard), false);
            Config.SetInt32("numLicensedVocsLines", s_licenseManager.GetLicenseCount(LicenseManager.LicenseType.Vocs), false);
            Config.SetInt32("numLicensedVctsCoders", s_licenseManager.GetLicenseCount(LicenseManager.LicenseType.Vcts), false);
            Config.SetDefaultValuesIfNeeded(IsEmbeddedDevice, variantID);
            CameraConfigurationChangedTime = DateTime.Now;
            SalvoConfigurationChangedTime = DateTime.Now;
            IPMatrixController.GetIpMatrixFromConfig();
            IPMatrixConfigHandler.SynchronizeConfig(IPMatrixConfigSectionType.DecoderGroup);

            Display.SetBestResolution(0); // no screen count limits 4k at 60 Hz
            Display.SetOrientation();
            GraphicsAdapterInfo.CheckGraphicsAdapters();

            // The rendering mode limits the display refresh rate (it takes effect on a restart).
            RenderingModeType renderingMode = (RenderingModeType)Config.GetInt32("renderingMode", 0);
            s_frameRateLimitHz = renderingMode == RenderingModeType.Essential ? 15 : renderingMode == RenderingModeType.Fluent ? 30 : 0;

            s_temperatureRegulator = new TemperatureRegulator(variantID);
            TemperatureInfo = s_temperatureRegulator;
            s_loadChecker = new LoadChecker(s_frameRateLimitHz, 1000);
            LoadInfo = s_loadChecker;
            MemoryInfo = new MemoryChecker();
        }

        /// <summary>
        /// Opens a main form on each given line (the first one's layout manager becomes the
        /// GlobalSynchronizationObject) and sets the rest of the program going.
        /// </summary>
        public static void Run(SortedDictionary<int, Display> displaysByLine)
        {
            // The overlays learn the tile layouts from the layout managers, which lay out their
            // tiles while the main forms are built.
            TextOverlayHandler.Create();
            TextOverlayHandler.Instance.Init(displaysByLine);
            TextOverlayHandler.Instance.Start();
            BannerOverlayHandler.Create();
            BannerOverlayHandler.Instance.Init(displaysByLine);
            BannerOverlayHandler.Instance.Start();
            TextOverlayHandler.TextOverlay.KeyDownEvent += (sender, e) => OnKeyDown(e);
            BannerOverlayHandler.BannerOverlay.KeyDownEvent += (sender, e) => OnKeyDown(e);

            uint debugMode = Config.GetUInt32("debugMode", 0);
            foreach (KeyValuePair<int, Display> line in displaysByLine)
            {
                Rectangle bounds = line.Value.RelatedScreen.Bounds;
                MainForm form = new MainForm(bounds, line.Key, true, false, debugMode);
                form.Location = bounds.Location;
                s_mainForms[line.Key] = form;
                Logger.Log(Logger.LogType.Info, "Opening line {0} on {1}", line.Key, bounds);
            }

            if (MainForm.GlobalSynchronizationObject != null)
                s_rebootOnClockFreeze = new RebootOnClockFreeze(MainForm.GlobalSynchronizationObject);
            s_stimulator = new Stimulator(s_args, s_frameRateLimitHz, s_loadChecker);
            s_keyboardDetector = new KeyboardDetector();
            s_keyboardEmulator = new DczKeyboardEmulator();
            Application.AddMessageFilter(new MonitorWallFilter());

            Monitor.InitiateCloseHandler += (sender, e) => InitiateShutdown();
            Display.InitiateRestartHandler += (sender, e) => OnUiThread(() => Shutdown(true));
            MainForm.BeginContextMenu += lineId => s_stimulator.PauseSalvos(lineId, int.MaxValue);
            MainForm.EndContextMenu += lineId => s_stimulator.ContinueSalvos(lineId);
            Config.SealBrokenEvent += () => Logger.Log(Logger.LogType.Warning, "The configuration seal has been broken");

            NetUtilVL.Init();
            try
            {
                s_udpServer = new UdpServer();
                s_udpServer.NetworkSettingsChanged += (ip, subnet, gateway) => OnUiThread(() => ChangeNetworkSettings(ip, subnet, gateway));
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Error, "Failed to start the network settings receiver: {0}", ex.Message);
            }

            foreach (MainForm form in s_mainForms.Values)
                form.Show();
            Logger.Log(Logger.LogType.Info, "Viewer started with {0} line(s)", s_mainForms.Count);
        }

        // input -----------------------------------------------------------------------

        /// <summary>
        /// Keys that the DCZ keyboard emulator knows: the joystick and the freeze key.
        /// </summary>
        public static void OnKeyDown(KeyEventArgs e)
        {
            char key;
            if (s_keyboardEmulator == null)
                return;
            if (s_emulatedKeys.TryGetValue(e.KeyCode, out key))
            {
                s_keyboardEmulator.DataReceivedHandler(key);
                e.Handled = true; // the key preview of the main form handles it; the focused control does not again
            }
        }

        /// <summary>
        /// The right button opens the line's context menu (when one is configured); with
        /// mouse-based PTZ the left button starts moving the camera of the tile under the mouse.
        /// </summary>
        public static void OnMouseDown(MouseEventArgs e, int lineId)
        {
            MainForm form;
            if (!s_mainForms.TryGetValue(lineId, out form))
                return;
            LayoutManager layoutManager = form.LayoutManagerInstance;
            Point point = layoutManager.PointToClient(Control.MousePosition);
            if (e.Button == MouseButtons.Right && Config.GetUInt32("contextMenuMode", 0) != 0)
            {
                form.ShowContextMenu(layoutManager.Left, layoutManager.Top, point.X, point.Y);
            }
            else if (e.Button == MouseButtons.Left && Config.GetInt32("inWinPTZMode", 0) != 0)
            {
                foreach (LayoutTile tile in layoutManager.ActiveControls)
                {
                    if (layoutManager.GetTileBounds(tile.CoderId).Contains(point))
                    {
                        s_ptzTile = tile;
                        s_ptzLayoutManager = layoutManager;
                        s_ptzStart = point;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// While the left button stays down, the distance from where it was pressed sets the pan
        /// and tilt speeds (a half tile gives full speed); releasing it stops the camera.
        /// </summary>
        public static void OnMouseMove(MouseEventArgs e, int lineId)
        {
            if (s_ptzTile == null)
                return;
            if ((e.Button & MouseButtons.Left) == 0)
            {
                s_ptzTile.StopPTZIF();
                s_ptzTile = null;
                return;
            }
            Point point = s_ptzLayoutManager.PointToClient(Control.MousePosition);
            Rectangle bounds = s_ptzLayoutManager.GetTileBounds(s_ptzTile.CoderId);
            double pan = Math.Max(-1.0, Math.Min(1.0, 2.0 * (point.X - s_ptzStart.X) / Math.Max(1, bounds.Width)));
            double tilt = Math.Max(-1.0, Math.Min(1.0, -2.0 * (point.Y - s_ptzStart.Y) / Math.Max(1, bounds.Height)));
            s_ptzTile.SetPTZIF(pan, tilt, 0.0, 0.0, 0.0);
        }

        // device ----------------------------------------------------------------------

        /// <summary>
        /// Reads the ACPI thermal zones (tenths of a kelvin) in degrees Celsius by zone name; the
        /// temperature is the hottest zone. False when no zone can be read.
        /// </summary>
        public static bool ReadTemperature(out int temperature, out Dictionary<string, int> allTemperatures)
        {
            temperature = -273;
            allTemperatures = new Dictionary<string, int>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM MSAcpi_ThermalZoneTemperature"))
                {
                    foreach (ManagementObject zone in searcher.Get())
                    {
                        int celsius = (int)Math.Round(Convert.ToDouble(zone["CurrentTemperature"]) / 10.0 - 273.15);
                        allTemperatures[Convert.ToString(zone["InstanceName"])] = celsius;
                        temperature = Math.Max(temperature, celsius);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Debug, "Failed to read the temperature: {0}", ex.Message);
                return false;
            }
            return allTemperatures.Count > 0;
        }

        public static string GetModel()
        {
            return LicenseManager.GetBIOSValue("Model");
        }

        // end -------------------------------------------------------------------------

        /// <summary>
        /// Records why the program ends; it is logged when the shutdown runs.
        /// </summary>
        public static void SetRuntimeEndReason(string reason)
        {
            s_runtimeEndReason = reason;
            Logger.Log(Logger.LogType.Info, "Runtime end reason: {0}", reason);
        }

        public static void InitiateShutdown()
        {
            OnUiThread(() => Shutdown(false));
        }

        /// <summary>
        /// Stores network settings that the network settings receiver accepted and restarts, so
        /// that they are taken over.
        /// </summary>
        private static void ChangeNetworkSettings(uint ip, uint subnet, uint gateway)
        {
            Logger.Log(Logger.LogType.Info, "Network settings received: {0}/{1}, gateway {2}", NetUtilVL.ToAddressString(ip), NetUtilVL.ToAddressString(subnet), NetUtilVL.ToAddressString(gateway));
            Config.SetUInt32("ipAddress", ip, true);
            Config.SetUInt32("subnetMask", subnet, true);
            Config.SetUInt32("gatewayAddress", gateway, true);
            Config.SetElement("dhcpFlag", "", true);
            SetRuntimeEndReason("Network settings changed");
            Display.InitiateRestart();
        }

        private static void OnUiThread(Action action)
        {
            if (Thread.CurrentThread == s_uiThread)
                action();
            else
                s_uiContext.Post(state => action(), null);
        }

        /// <summary>
        /// Stops what was started, closes the main forms and the configuration and ends the
        /// message loop (or restarts the program).
        /// </summary>
        private static void Shutdown(bool restart)
        {
            if (s_shutdownStarted)
                return;
            s_shutdownStarted = true;
            Logger.Log(Logger.LogType.Info, "Viewer {0}: {1}", restart ? "restarting" : "shutting down", s_runtimeEndReason == "" ? "no reason given" : s_runtimeEndReason);

            if (s_udpServer != null)
                s_udpServer.Close();
            if (s_keyboardDetector != null)
                s_keyboardDetector.Stop();
            if (s_rebootOnClockFreeze != null)
                s_rebootOnClockFreeze.Stop();
            if (TextOverlayHandler.Instance != null)
                TextOverlayHandler.Instance.Stop();
            if (BannerOverlayHandler.Instance != null)
                BannerOverlayHandler.Instance.Stop();
            s_loadChecker.Stop();
            s_temperatureRegulator.Stop();
            LayoutManager.StopRedrawTimer();
            foreach (MainForm form in s_mainForms.Values)
            {
                form.LayoutManagerInstance.Stop();
                form.Close();
            }
            Config.Close();

            if (restart)
                Application.Restart();
            else
                Application.Exit();
        }

        // properties ------------------------------------------------------------------

        public static ITemperatureInfo TemperatureInfo { get; private set; }
        public static ILoadInfo LoadInfo { get; private set; }
        public static IMemoryInfo MemoryInfo { get; private set; }
        public static PauseStates Pause { get; } = new PauseStates();
        public static DateTime CameraConfigurationChangedTime { get; private set; }
        public static DateTime SalvoConfigurationChangedTime { get; private set; }

        /// <summary>
        /// A decoder device of the maker: its hardware carries the device licence.
        /// </summary>
        public static bool IsEmbeddedDevice { get; private set; }

        /// <summary>
        /// A viewer installed on its own PC rather than a decoder device.
        /// </summary>
        public static bool IsStandAlone { get { return !IsEmbeddedDevice; } }

        /// <summary>
        /// The displays play recordings back; the user's permission is checked where it is used.
        /// </summary>
        public static bool ReplayIsSupported { get { return true; } }

        // attributes ------------------------------------------------------------------

        private static readonly Dictionary<Keys, char> s_emulatedKeys = new Dictionary<Keys, char>
        {
            { Keys.Up, '^' }, { Keys.Down, 'V' }, { Keys.Left, '<' }, { Keys.Right, '>' },
            { Keys.Add, '+' }, { Keys.Oemplus, '+' }, { Keys.Subtract, '-' }, { Keys.OemMinus, '-' },
            { Keys.Space, '.' }, { Keys.Pause, 'x' }, // x: the freeze key K+85
        };

        private static List<string> s_args = new List<string>();
        private static Thread s_uiThread = null;
        private static SynchronizationContext s_uiContext = null;
        private static LicenseManager s_licenseManager = null;
        private static int s_frameRateLimitHz = 0;
        private static TemperatureRegulator s_temperatureRegulator = null;
        private static LoadChecker s_loadChecker = null;
        private static SortedDictionary<int, MainForm> s_mainForms = new SortedDictionary<int, MainForm>();
        private static RebootOnClockFreeze s_rebootOnClockFreeze = null;
        private static Stimulator s_stimulator = null;
        private static KeyboardDetector s_keyboardDetector = null;
        private static DczKeyboardEmulator s_keyboardEmulator = null;
        private static UdpServer s_udpServer = null;
        private static LayoutTile s_ptzTile = null;
        private static LayoutManager s_ptzLayoutManager = null;
        private static Point s_ptzStart = Point.Empty;
        private static string s_runtimeEndReason = "";
        private static bool s_shutdownStarted = false;
    }
}
