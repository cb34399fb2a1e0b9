using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using EvleDex;
using Britetec.Util;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;

namespace Britetec
{
    /// <summary>
    /// A video tile that hosts the SDK's Cameo control. Setting Source connects the device in the
    /// background: the display reports Display on the first video frame and ConnectError when the
    /// device, the stream or the video fails, and Monitor swaps it in on either.
    /// Tile events (name, time, alarm, playback, freeze) are raised only while this display is the
    /// Monitor's current control. The display that becomes current announces its state, and the one
    /// that leaves clears the alarm, freeze and playback it reported.
    /// </summary>
    public class MitaLiaDisplay : System.Windows.Forms.Control, IDisplay
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Full volume of an audio stream; 0 mutes it.
        /// </summary>
        private const int c_audioVolume = 100;

        /// <summary>
        /// The event types that SetPlaybackSkip counts as alarms.
        /// </summary>
        private static readonly EventTypeEnum[] s_alarmEventTypes = new EventTypeEnum[]
        {
            EventTypeEnum.eteContact, EventTypeEnum.eteMotion, EventTypeEnum.eteRemoteAlarm,
            EventTypeEnum.eteAlarmRecording, EventTypeEnum.eteMotionRecording
        };

        /// <summary>
        /// Keys sent to the Cameo for each PTZKeyboardEventEnum value, in the enum's order: Cancel,
        /// Ok, NextControl, PreviousControl, NextCategory, PreviousCategory.
        /// </summary>
        private static readonly Keys[] s_ptzKeyboardEventKeys = new Keys[]
        {
            Keys.Escape, Keys.Return, Keys.Right, Keys.Left, Keys.Down, Keys.Up
        };

        /// <summary>
        /// The metadata overlay mask of the "Default" menu entry: objects with their boxes, events
        /// and alarms.
        /// </summary>
        public static readonly uint DefaultMetadataOverlayMode = (uint)(VcaPluginDisplayMode.VcaDisplayModeObjects |
            VcaPluginDisplayMode.VcaDisplayModeBoundingBoxes | VcaPluginDisplayMode.VcaDisplayModeDetectEvents |
            VcaPluginDisplayMode.VcaDisplayModeShowAlarms);

        /// <summary>
        /// The metadata overlay bits offered for a custom mask: the display bits (VCD) and the object
        /// details. Configuration, editing and stream selection bits are left out.
        /// </summary>
        public static readonly uint MetadataOverlayModeFilter = (uint)(VcaPluginDisplayMode.VcaDisplayModeVCD |
            VcaPluginDisplayMode.VcaDisplayModeShowObjectStationary | VcaPluginDisplayMode.VcaDisplayModeShowObjectVelocity |
            VcaPluginDisplayMode.VcaDisplayModeShowObjectSize | VcaPluginDisplayMode.VcaDisplayModeShowAttributes |
            VcaPluginDisplayMode.VcaDisplayModeShowObjectShowId);

        public delegate void CameraNameChangedDelegate(int lineId, int coderId, string cameraName);
        public static event CameraNameChangedDelegate CameraNameChanged;

        public delegate void VideoTimestampChangedDelegate(int lineId, int coderId, DateTime timeStampUtc, int localTimeOffsetS);
        public static event VideoTimestampChangedDelegate VideoTimestampChanged;

        public delegate void VideoInputAlarmEventDelegate(int lineId, int coderId, bool alarm);
        public static event VideoInputAlarmEventDelegate VideoInputAlarmEvent;

        public delegate void PlaybackStateChangedDelegate(int lineId, int coderId, bool isPlayback);
        public static event PlaybackStateChangedDelegate PlaybackStateChanged;

        public delegate void PlaybackSpeedChangedDelegate(int lineId, int coderId, int playbackSpeed);
        public static event PlaybackSpeedChangedDelegate PlaybackSpeedChanged;

        public delegate void FrozenStateChangedDelegate(int lineId, int coderId, bool isFrozen);
        public static event FrozenStateChangedDelegate FrozenStateChanged;

        public event EventHandler StateChanged;

        private Monitor m_monitor = null;
        private Britetec.VidosLite.LayoutTile m_tile = null;
        private AxEvleDex.AxCameo m_axCameo = null;
        private bool m_initialized = false;
        private bool m_visible = false;
        private bool m_visibleHasChanged = true;
        private DisplayStateEnum m_displayState = DisplayStateEnum.Idle;
        private SourceInfo m_source = null;
        private bool m_decodeAudio = false;
        private int m_videoMemoryLoad = 0;

        /// <summary>
        /// The device proxies of all displays, so the tiles of one device share its connection.
        /// </summary>
        private static ProxyCollection s_proxyCollection = null;
        /// <summary>
        /// Set while a connect is pending; a connect result of any other transaction is stale.
        /// </summary>
        private long m_transactionId = -1;
        private IDeviceProxy m_proxy = null;
        private IVideoInput m_videoInput = null;
        private _IVideoInputEvents_Event m_videoInputEvents = null;
        private IDataStream m_liveStream = null;
        private IDataStream m_audioStream = null;
        private IPlaybackController m_playbackController = null;
        private _IPlaybackControllerEvents_Event m_playbackControllerEvents = null;
        private IDataStream m_playbackStream = null;
        private ISearchSession m_searchSession = null;
        private _ISearchSessionEvents_Event m_searchSessionEvents = null;
        private List<ISearchResult> m_searchResults = null;
        private DateTime m_skipFromUtc = DateTime.MinValue;
        private int m_skip = 0;
        private IMediaFileWriter m_mediaFileWriter = null;
        private bool m_irisMoving = false;
        private bool m_focusMoving = false;

        private string m_cameraName = "";
        private DateTime m_timeStampUtc = DateTime.MinValue;
        private long m_reportedSecond = 0;
        private int m_localTimeOffsetS = 0;
        private bool m_inputAlarm = false;
        private bool m_cameoAlarm = false;
        private Timer m_cameoAlarmTimer = null;
        private bool m_frozen = false;
        private bool m_isPlayback = false;
        private int m_playbackSpeed = 100;

        public MitaLiaDisplay(Monitor monitor, Britetec.VidosLite.LayoutTile tile)
        {
            m_monitor = monitor;
            m_tile = tile;

            // As in EmptyDisplay, WinForms paints nothing itself. The Cameo shows the video, and
            // OnPaint only draws the no-camera image in the ConnectError state.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();

            BackColor = Color.FromArgb(57, 57, 74);

            m_cameoAlarmTimer = new Timer();
            m_cameoAlarmTimer.Tick += CameoAlarmTimer_Tick;

            if (s_proxyCollection == null)
                s_proxyCollection = new ProxyCollection();
            s_proxyCollection.ConnectResult += ProxyCollection_ConnectResult;
            s_proxyCollection.ConnectionLost += ProxyCollection_ConnectionLost;

            try
            {
                m_axCameo = new AxEvleDex.AxCameo();
                m_axCameo.Dock = DockStyle.Fill;
                Controls.Add(m_axCameo);

                // Creating the handles creates the ActiveX object; a control that cannot be created
                // leaves Initialized false.
                CreateControl();
                if (m_axCameo.GetOcx() == null)
                    throw new InvalidOperationException("no Cameo object");

                m_axCameo.VideoStatus += AxCameo_VideoStatus;
                m_axCameo.InformationChanged += AxCameo_InformationChanged;
                m_axCameo.MouseAction += AxCameo_MouseAction;

                m_initialized = true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Error, "Failed to create the video control: {0}", ex.Message);
                return;
            }

            try
            {
                m_axCameo.EnableContextMenu = false;
                m_axCameo.MouseEventsEnabled = true;
                // A "videoZoomMode" of 0 keeps the aspect ratio; any other value stretches.
                m_axCameo.KeepAspectRatio = (Config.GetInt32("videoZoomMode", 0) == 0);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to configure the video control: {0}", ex.Message);
            }
        }

        public bool Initialized
        {
            get
            {
                return m_initialized;
            }
        }

        public AxEvleDex.AxCameo AxCameoControl
        {
            get
            {
                return m_axCameo;
            }
        }

        /// <summary>
        /// The VideoMemoryCostIndicator of the video shown, or 0 while no video size is known.
        /// </summary>
        public int VideoMemoryLoad
        {
            get
            {
                return m_videoMemoryLoad;
            }
        }

        public DisplayStateEnum State
        {
            get
            {
                return m_displayState;
            }
        }

        /// <summary>
        /// A new source drops the old one and starts connecting; null only disconnects.
        /// </summary>
        public SourceInfo Source
        {
            set
            {
                Disconnect();
                m_source = value;
                if (value != null)
                    Connect();
            }
        }

        /// <summary>
        /// Monitor ends Replace by setting this to true on the display it made current, so that is
        /// where the tile learns the state of its new source.
        /// </summary>
        public bool DecodeAudio
        {
            set
            {
                m_decodeAudio = value;
                ApplyAudio();

                if (value && IsCurrent)
                    AnnounceState();
            }
        }

        public void ResetState()
        {
            m_displayState = DisplayStateEnum.Idle;
            if (m_initialized)
                m_axCameo.Visible = true;
        }

        /// <summary>
        /// Hiding moves the control to 12000,12000 like EmptyDisplay does, so the Cameo keeps its
        /// size and goes on decoding while a new source connects out of sight.
        /// </summary>
        public void SetVisible(bool visible)
        {
            if (visible != m_visible)
                m_visibleHasChanged = true;

            m_visible = visible;

            if (visible)
                this.Dock = DockStyle.Fill;
            else
            {
                Rectangle rect = this.Bounds;
                this.Dock = DockStyle.None;
                this.SetBounds(12000, 12000, rect.Width, rect.Height);
            }
        }

        public bool GetVisible()
        {
            return (this.Left < 12000);
        }

        public bool GetVisibleHasChanged()
        {
            return m_visibleHasChanged;
        }

        public void ClearVisibleHasChanged()
        {
            m_visibleHasChanged = false;
        }

        #region Drawing

        /// <summary>
        /// The video has its own window, so only the ConnectError state draws here: the no-camera
        /// image, cropped and scaled as in EmptyDisplay.
        /// </summary>
        public void Redraw(Graphics graphics, int left, int top, DateTime time)
        {
            Rectangle sourceRectangle;
            Size destinationSize;
            LayoutManager lm = GetNoCamLogoRectangles(out sourceRectangle, out destinationSize);
            if (lm != null)
                graphics.DrawImageUnscaled(lm.GetScaledNoCamLogo(sourceRectangle, destinationSize), left, top);
        }

        public void AddRedrawJobs(List<DrawJob> drawJobs, int left, int top, DateTime time)
        {
            Rectangle sourceRectangle;
            Size destinationSize;
            LayoutManager lm = GetNoCamLogoRectangles(out sourceRectangle, out destinationSize);
            if (lm != null)
                drawJobs.Add(new DrawNoCamLogoJob(lm, sourceRectangle, destinationSize, left, top));
        }

        /// <summary>
        /// LayoutManager leaves the window of a visible MitaLiaDisplay uncovered, so the no-camera
        /// image of a failed source has to be painted into the window as well.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Redraw(e.Graphics, 0, 0, DateTime.Now);
        }

        /// <summary>
        /// Returns the tile's LayoutManager when the no-camera image is to be drawn, else null. The
        /// crop is EmptyDisplay.GetBackgroundImageRectangles: the centre of the image at the
        /// tile's aspect ratio, scaled to the whole tile.
        /// </summary>
        private LayoutManager GetNoCamLogoRectangles(out Rectangle sourceRectangle, out Size destinationSize)
        {
            sourceRectangle = Rectangle.Empty;
            destinationSize = new Size(this.Width, this.Height);

            int sourceWidth = LayoutManager.NoCamLogoWidth;
            int sourceHeight = LayoutManager.NoCamLogoHeight;
            LayoutManager lm = m_tile.Parent as LayoutManager;
            if (m_displayState != DisplayStateEnum.ConnectError || sourceWidth <= 0 || sourceHeight <= 0 || lm == null)
                return null;

            float horizontalScale = (float)this.Width / (float)sourceWidth;
            float verticalScale = (float)this.Height / (float)sourceHeight;
            float sourceWidthF = sourceWidth;
            float sourceHeightF = sourceHeight;

            if (horizontalScale < verticalScale)
            {
                if (verticalScale > 0)
                    sourceWidthF = (sourceWidth * horizontalScale) / verticalScale;
            }
            else if (horizontalScale > 0)
                sourceHeightF = (sourceHeight * verticalScale) / horizontalScale;

            // The 0.001 makes up for rounding, as EmptyDisplay.Floor does.
            sourceRectangle = new Rectangle((int)((sourceWidth - sourceWidthF) / 2 + 0.001f), (int)((sourceHeight - sourceHeightF) / 2 + 0.001f),
                (int)(sourceWidthF + 0.001f), (int)(sourceHeightF + 0.001f));
            return lm;
        }

        #endregion

        #region Connection

        private bool IsCurrent
        {
            get
            {
                return m_monitor != null && m_monitor.CurrentControl == this;
            }
        }

        /// <summary>
        /// SDK events may come from other threads; the display's state is only touched on the
        /// thread of the Monitor's window.
        /// </summary>
        private void RunOnUiThread(MethodInvoker method)
        {
            if (m_monitor.IsHandleCreated && m_monitor.InvokeRequired)
                m_monitor.BeginInvoke(method);
            else
                method();
        }

        private void SetState(DisplayStateEnum state)
        {
            m_displayState = state;
            // The Cameo is hidden in ConnectError, so that OnPaint's no-camera image shows.
            if (m_initialized)
                m_axCameo.Visible = (state != DisplayStateEnum.ConnectError);
            Invalidate();

            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only a source still connecting fails; once the video shows, the Cameo itself shows a
        /// lost connection.
        /// </summary>
        private void SetConnectError(string reason)
        {
            if (m_displayState != DisplayStateEnum.Idle)
                return;

            if (m_source != null)
                Logger.Log(Logger.LogType.Warning, "Failed to connect {0}: {1}", ProxyCollection.GetUrlWithoutPassword(m_source.Url), reason);
            SetState(DisplayStateEnum.ConnectError);
        }

        /// <summary>
        /// Gets the device proxy from the shared ProxyCollection, which applies the security policy:
        /// a proxy already connected comes at once, else its ConnectResult follows.
        /// </summary>
        private void Connect()
        {
            if (!m_initialized)
            {
                SetConnectError("no video control");
                return;
            }

            IDeviceProxy proxy;
            long transactionId;
            if (!s_proxyCollection.GetProxy(m_source.Url, m_source.MitaLiaConnectProgID, out proxy, out transactionId))
                SetConnectError("no device proxy");
            else if (proxy != null)
                OnConnectResult(proxy);
            else
                m_transactionId = transactionId;
        }

        /// <summary>
        /// Keeps the proxy of its own pending transaction; results of other transactions are not
        /// counted, so the collection disconnects a proxy that no display keeps.
        /// </summary>
        private void ProxyCollection_ConnectResult(IDeviceProxy proxy, long transactionId, ref uint refCount, string message)
        {
            if (transactionId != m_transactionId)
                return;
            if (proxy != null)
                refCount++;

            RunOnUiThread(delegate
            {
                // The source changed meanwhile: the kept proxy goes back.
                if (transactionId != m_transactionId)
                {
                    s_proxyCollection.ReleaseProxy(proxy);
                    return;
                }
                m_transactionId = -1;
                if (proxy == null)
                    SetConnectError(message);
                else
                    OnConnectResult(proxy);
            });
        }

        private void OnConnectResult(IDeviceProxy proxy)
        {
            m_proxy = proxy;
            try
            {
                try
                {
                    m_source.ProxyInfo = GetProxyInfo(proxy, m_source);
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LogType.Debug, "No device information: {0}", ex.Message);
                }

                // A file is a recording, so it plays from the device's media database.
                if (m_source.Url.ToLower().StartsWith("file"))
                    StartPlayback(-1, 100);
                else
                    StartLive();
            }
            catch (Exception ex)
            {
                SetConnectError(ex.Message);
            }
        }

        /// <summary>
        /// Shows the source's line and encoder, as Stimulator.ConnectVideo picks them: the line's
        /// stream, or a stream of its own for another encoder.
        /// </summary>
        private void StartLive()
        {
            int line = m_source.EncoderLine;
            if (line < 1 || line > m_proxy.VideoInputs.Count)
            {
                SetConnectError(string.Format("the device has no line {0}", line));
                return;
            }

            m_videoInput = m_proxy.VideoInputs[line];
            IDataStream stream = m_videoInput.Stream;
            if (m_source.Encoder > 0 && m_source.Encoder != stream.Encoder)
            {
                stream = m_videoInput.CreateStream();
                stream.Encoder = m_source.Encoder;
            }

            // The transport follows the source's flags, as GetParameters writes them.
            List<Tuple<string, string>> parameters = m_source.GetParameters();
            string protocol = GetParameter(parameters, "protocol");
            if (protocol != null)
                stream.Protocol = (protocol == "tcp") ? StreamingProtocolEnum.speTCP : StreamingProtocolEnum.speUDP;
            string multicast = GetParameter(parameters, "multicast");
            if (multicast != null)
                stream.Multicast = (multicast == "true");

            m_videoInputEvents = m_videoInput as _IVideoInputEvents_Event;
            if (m_videoInputEvents != null)
                m_videoInputEvents.SignalStateChanged += VideoInput_SignalStateChanged;
            m_inputAlarm = m_videoInput.GetAlarmState();

            try
            {
                m_cameraName = m_videoInput.Name;
                if (string.IsNullOrEmpty(m_cameraName))
                    m_cameraName = m_proxy.Info.Name;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Debug, "No camera name: {0}", ex.Message);
            }

            if (m_source.Preset > 0)
            {
                try
                {
                    ICameraController cameraController = m_videoInput.CameraController;
                    if (cameraController != null)
                        cameraController.GotoPreset(m_source.Preset);
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LogType.Warning, "Failed to go to preset {0}: {1}", m_source.Preset, ex.Message);
                }
            }

            // The audio inputs can only be enumerated; the line-th one belongs to the line. Without
            // audio the video still shows.
            if (m_source.AllowAudio && GetParameter(parameters, "audio") != null)
            {
                try
                {
                    int audioLine = 0;
                    foreach (IAudioInput audioInput in m_proxy.AudioInputs)
                    {
                        if (++audioLine == line)
                        {
                            m_audioStream = audioInput.Stream;
                            m_source.AudioDataStream = m_audioStream;
                            ApplyAudio();
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LogType.Warning, "Failed to get the audio of line {0}: {1}", line, ex.Message);
                }
            }

            m_liveStream = stream;
            m_source.VideoDataStream = stream;
            m_axCameo.SetVideoStream(stream);
        }

        private static string GetParameter(List<Tuple<string, string>> parameters, string name)
        {
            foreach (Tuple<string, string> parameter in parameters)
            {
                if (parameter.Item1 == name)
                    return parameter.Item2;
            }
            return null;
        }

        /// <summary>
        /// What the "Modify Connection" menu offers: for each line either its ONVIF profile tokens
        /// (encoders null) or the encoders known here, 0 being the device's default stream.
        /// </summary>
        private static DeviceProxyInfo GetProxyInfo(IDeviceProxy proxy, SourceInfo source)
        {
            DeviceProxyInfo info = new DeviceProxyInfo();
            info.ProxyType = ProxyCollection.GetProgID(proxy);
            info.Encoders = new SortedDictionary<int, List<int>>();

            int count = proxy.VideoInputs.Count;
            for (int line = 1; line <= count; line++)
            {
                IVideoInputWithProfiles withProfiles = proxy.VideoInputs[line] as IVideoInputWithProfiles;
                if (withProfiles != null && withProfiles.VideoProfiles != null && withProfiles.VideoProfiles.Count > 0)
                {
                    SortedDictionary<int, string> tokens = new SortedDictionary<int, string>();
                    foreach (IVideoProfile profile in withProfiles.VideoProfiles)
                        tokens[tokens.Count + 1] = profile.Token;

                    if (info.VideoProfileTokens == null)
                        info.VideoProfileTokens = new SortedDictionary<int, SortedDictionary<int, string>>();
                    info.VideoProfileTokens[line] = tokens;
                    info.Encoders[line] = null;
                }
                else
                {
                    List<int> encoders = new List<int>();
                    encoders.Add(0);
                    if (line == source.EncoderLine && source.Encoder > 0)
                        encoders.Add(source.Encoder);
                    info.Encoders[line] = encoders;
                }
            }

            return info;
        }

        /// <summary>
        /// Releases everything of the current source. A display that is current first clears the
        /// alarm, freeze and playback it reported for the tile.
        /// </summary>
        private void Disconnect()
        {
            if (IsCurrent)
            {
                if (m_inputAlarm || m_cameoAlarm)
                {
                    m_inputAlarm = false;
                    m_cameoAlarm = false;
                    FireVideoInputAlarmEvent();
                }
                if (m_frozen)
                {
                    m_frozen = false;
                    FireFrozenStateChanged();
                }
                if (m_isPlayback)
                {
                    m_isPlayback = false;
                    FirePlaybackStateChanged();
                }
            }

            m_cameoAlarmTimer.Stop();
            m_inputAlarm = false;
            m_cameoAlarm = false;
            m_frozen = false;

            m_transactionId = -1;

            StopSearch();
            StopRecording();

            if (m_liveStream != null || m_playbackStream != null)
            {
                try
                {
                    m_axCameo.SetVideoStream(null);
                    m_axCameo.ClearDisplay();
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LogType.Debug, "Failed to clear the video control: {0}", ex.Message);
                }
            }

            ReleasePlayback();

            if (m_videoInputEvents != null)
            {
                m_videoInputEvents.SignalStateChanged -= VideoInput_SignalStateChanged;
                m_videoInputEvents = null;
            }
            s_proxyCollection.ReleaseProxy(m_proxy);
            m_proxy = null;

            if (m_source != null)
            {
                m_source.VideoDataStream = null;
                m_source.AudioDataStream = null;
            }

            m_videoInput = null;
            m_liveStream = null;
            m_audioStream = null;
            m_isPlayback = false;
            m_playbackSpeed = 100;
            m_irisMoving = false;
            m_focusMoving = false;
            m_cameraName = "";
            m_timeStampUtc = DateTime.MinValue;
            m_reportedSecond = 0;
            m_localTimeOffsetS = 0;
            m_videoMemoryLoad = 0;
        }

        private void ProxyCollection_ConnectionLost(IDeviceProxy proxy)
        {
            RunOnUiThread(delegate
            {
                if (proxy == m_proxy)
                    SetConnectError("connection lost");
            });
        }

        private void AxCameo_VideoStatus(object sender, AxEvleDex._ICameoEvents_VideoStatusEvent e)
        {
            switch (e.status)
            {
                case VideoStatusEnum.vseFirstFrame:
                    UpdateVideoMemoryLoad();
                    if (m_displayState == DisplayStateEnum.Idle)
                    {
                        ApplyView();
                        ApplyMetadataOverlay();
                        SetState(DisplayStateEnum.Display);
                    }
                    break;

                case VideoStatusEnum.vseVideoSizeChanged:
                case VideoStatusEnum.vseVideoResolutionChanged:
                case VideoStatusEnum.vseNativeVideoSizeChanged:
                    UpdateVideoMemoryLoad();
                    break;

                case VideoStatusEnum.vseConnectionStatus:
                    // param1 holds the stream's ConnectResultEnum.
                    try
                    {
                        ConnectResultEnum state = (ConnectResultEnum)Convert.ToInt32(e.param1);
                        if (state != ConnectResultEnum.creConnected && state != ConnectResultEnum.creInitialized)
                            SetConnectError(state.ToString());
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Logger.LogType.Debug, "Unexpected connection status {0}: {1}", e.param1, ex.Message);
                    }
                    break;

                case VideoStatusEnum.vseConnectFailure:
                case VideoStatusEnum.vseTimeout:
                    SetConnectError(e.status.ToString());
                    break;
            }
        }

        /// <summary>
        /// Sorts the native video size into the classes of VideoMemoryCostIndicator.
        /// </summary>
        private void UpdateVideoMemoryLoad()
        {
            try
            {
                long pixels = (long)m_axCameo.NativeVideoWidth * m_axCameo.NativeVideoHeight;
                if (pixels <= 0)
                    m_videoMemoryLoad = 0;
                else if (pixels <= 640 * 480)
                    m_videoMemoryLoad = (int)VideoMemoryCostIndicator.SubHD;
                else if (pixels <= 1280 * 720)
                    m_videoMemoryLoad = (int)VideoMemoryCostIndicator.HD;
                else if (pixels <= 1920 * 1080)
                    m_videoMemoryLoad = (int)VideoMemoryCostIndicator.FHD;
                else if (pixels <= 2560 * 1440)
                    m_videoMemoryLoad = (int)VideoMemoryCostIndicator.SubUHD;
                else
                    m_videoMemoryLoad = (int)VideoMemoryCostIndicator.UHD;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Debug, "Failed to read the video size: {0}", ex.Message);
            }
        }

        /// <summary>
        /// ViewType 1 zooms into the fisheye image, 2 shows a dewarped PTZ view.
        /// </summary>
        private void ApplyView()
        {
            if (m_source == null || (m_source.ViewType != 1 && m_source.ViewType != 2))
                return;

            try
            {
                IView view = m_axCameo.View as IView;
                if (view == null)
                    return;

                if (m_source.ViewType == 1)
                    view.Zoom.Set(m_source.CenterX, m_source.CenterY, m_source.Scale);
                else
                {
                    view.Dewarping.Enabled = true;
                    view.Dewarping.Set(m_source.Pan, m_source.Tilt, m_source.Scale);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to set the view: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Sources with the metadata flag show the configured "metadataOverlayMode" mask; 0 is off.
        /// </summary>
        private void ApplyMetadataOverlay()
        {
            if (m_source == null || !m_source.MetadataOverlayEnabled)
                return;

            try
            {
                IVcaConfig vcaConfig = m_axCameo.VcaConfig as IVcaConfig;
                if (vcaConfig != null)
                    vcaConfig.DisplayMode = (VcaDisplayModesEnum)unchecked((int)Config.GetUInt32("metadataOverlayMode", 0u));
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to set the metadata overlay: {0}", ex.Message);
            }
        }

        private void ApplyAudio()
        {
            if (m_audioStream == null)
                return;

            try
            {
                m_audioStream.Volume = m_decodeAudio ? c_audioVolume : 0;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to set the audio volume: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Keeps the exact frame time for GetSnapshot and reports it once a second, the resolution
        /// of the time overlay. The zone offset comes in minutes.
        /// </summary>
        private void AxCameo_InformationChanged(object sender, AxEvleDex._ICameoEvents_InformationChangedEvent e)
        {
            if (e.pInfo == null)
                return;

            try
            {
                string cameraName = e.pInfo.CameraName;
                if (!string.IsNullOrEmpty(cameraName) && cameraName != m_cameraName)
                {
                    m_cameraName = cameraName;
                    FireCameraNameChanged();
                }

                DateTime time = e.pInfo.Time;
                m_timeStampUtc = (time.Kind == DateTimeKind.Local) ? time.ToUniversalTime() : DateTime.SpecifyKind(time, DateTimeKind.Utc);
                int localTimeOffsetS = e.pInfo.TimeZoneOffset * 60;
                long second = m_timeStampUtc.Ticks / TimeSpan.TicksPerSecond;
                if (second != m_reportedSecond || localTimeOffsetS != m_localTimeOffsetS)
                {
                    m_reportedSecond = second;
                    m_localTimeOffsetS = localTimeOffsetS;
                    FireVideoTimestampChanged();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Debug, "Failed to read the video information: {0}", ex.Message);
            }
        }

        /// <summary>
        /// The Cameo's window takes the mouse over a video tile, so its mouse events go on to the
        /// carrier like those of LayoutTile and Monitor. lParam holds the position as in a window
        /// message.
        /// </summary>
        private void AxCameo_MouseAction(object sender, AxEvleDex._ICameoEvents_MouseActionEvent e)
        {
            int x = (short)(e.lParam & 0xFFFF);
            int y = (short)((e.lParam >> 16) & 0xFFFF);

            switch (e.evt)
            {
                case MouseEventEnum.meeMouseMove:
                    MonitorWallCarrier.OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, x, y, 0), m_tile.LineId);
                    break;
                case MouseEventEnum.meeLButtonDown:
                    MonitorWallCarrier.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0), m_tile.LineId);
                    break;
                case MouseEventEnum.meeRButtonDown:
                    MonitorWallCarrier.OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, x, y, 0), m_tile.LineId);
                    break;
                case MouseEventEnum.meeMButtonDown:
                    MonitorWallCarrier.OnMouseDown(new MouseEventArgs(MouseButtons.Middle, 1, x, y, 0), m_tile.LineId);
                    break;
            }
        }

        private void VideoInput_SignalStateChanged(IVideoInput eventSource, bool signalState, bool motion, bool alarm)
        {
            RunOnUiThread(delegate
            {
                if (alarm == m_inputAlarm)
                    return;
                m_inputAlarm = alarm;
                FireVideoInputAlarmEvent();
            });
        }

        #endregion

        #region Tile events

        private void AnnounceState()
        {
            FireCameraNameChanged();
            FireVideoTimestampChanged();
            FireVideoInputAlarmEvent();
            FirePlaybackStateChanged();
            if (m_isPlayback)
                FirePlaybackSpeedChanged();
            // An unknown frozen flag lets the overlay show the salvo countdown, so only a freeze
            // is announced.
            if (m_frozen)
                FireFrozenStateChanged();
        }

        private void FireCameraNameChanged()
        {
            if (IsCurrent && CameraNameChanged != null)
                CameraNameChanged(m_tile.LineId, m_tile.CoderId, m_cameraName);
        }

        private void FireVideoTimestampChanged()
        {
            if (IsCurrent && VideoTimestampChanged != null)
                VideoTimestampChanged(m_tile.LineId, m_tile.CoderId, m_timeStampUtc, m_localTimeOffsetS);
        }

        private void FireVideoInputAlarmEvent()
        {
            if (IsCurrent && VideoInputAlarmEvent != null)
                VideoInputAlarmEvent(m_tile.LineId, m_tile.CoderId, m_inputAlarm || m_cameoAlarm);
        }

        private void FirePlaybackStateChanged()
        {
            if (IsCurrent && PlaybackStateChanged != null)
                PlaybackStateChanged(m_tile.LineId, m_tile.CoderId, m_isPlayback);
        }

        /// <summary>
        /// The speed is also kept in LayoutManager, where the tile's playback speed is read.
        /// </summary>
        private void FirePlaybackSpeedChanged()
        {
            if (!IsCurrent)
                return;

            LayoutManager.SetPlaybackSpeed(m_tile.LineId, m_tile.CoderId, m_playbackSpeed);
            if (PlaybackSpeedChanged != null)
                PlaybackSpeedChanged(m_tile.LineId, m_tile.CoderId, m_playbackSpeed);
        }

        private void FireFrozenStateChanged()
        {
            if (IsCurrent && FrozenStateChanged != null)
                FrozenStateChanged(m_tile.LineId, m_tile.CoderId, m_frozen);
        }

        #endregion

        #region Display commands

        /// <summary>
        /// Sets a relay of the connected device; the index counts from 1.
        /// </summary>
        public bool SetRelayState(int oneBasedIndex, bool state)
        {
            if (m_proxy == null)
                return false;

            try
            {
                var relays = m_proxy.Relays;
                if (oneBasedIndex < 1 || oneBasedIndex > relays.Count)
                    return false;

                relays[oneBasedIndex].SetState(state);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to set relay {0}: {1}", oneBasedIndex, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// A dewarped view moves through its own virtual controller, any other video through the
        /// camera's.
        /// </summary>
        private ICameraController GetCameraController()
        {
            if (m_videoInput == null)
                return null;

            try
            {
                IView view = m_axCameo.View as IView;
                if (view != null && view.ViewType == ViewEnum.veDewarping)
                    return view.CameraController3;
                return m_videoInput.CameraController;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "No camera controller: {0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The speeds run from -1 to 1 (values beyond are clamped) and are scaled to the controller's
        /// absolute speed range: pan and tilt by their own maximum, zoom, iris and focus by the
        /// larger of the two. Iris and focus are only sent while they move, or to stop them.
        /// </summary>
        public bool SetPTZIF(double pan, double tilt, double zoom, double iris, double focus)
        {
            ICameraController controller = GetCameraController();
            if (controller == null)
                return false;

            try
            {
                int maxPanSpeed = controller.MaxAbsolutePanSpeed;
                int maxTiltSpeed = controller.MaxAbsoluteTiltSpeed;
                int maxSpeed = Math.Max(maxPanSpeed, maxTiltSpeed);

                controller.PTZ(ToSpeed(pan, maxPanSpeed), ToSpeed(tilt, maxTiltSpeed), ToSpeed(zoom, maxSpeed), PTZModeEnum.ptzAbsolute);

                if (iris != 0 || m_irisMoving)
                {
                    controller.Iris(ToSpeed(iris, maxSpeed));
                    m_irisMoving = (iris != 0);
                }
                if (focus != 0 || m_focusMoving)
                {
                    controller.Focus(ToSpeed(focus, maxSpeed));
                    m_focusMoving = (focus != 0);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to move the camera: {0}", ex.Message);
                return false;
            }
        }

        private static int ToSpeed(double value, int maxSpeed)
        {
            return (int)Math.Round(Math.Max(-1.0, Math.Min(1.0, value)) * maxSpeed);
        }

        public void StopPTZIF()
        {
            ICameraController controller = GetCameraController();
            if (controller == null)
                return;

            try
            {
                controller.PTZ(0, 0, 0, PTZModeEnum.ptzAbsolute);
                controller.Iris(0);
                controller.Focus(0);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to stop the camera: {0}", ex.Message);
            }
            m_irisMoving = false;
            m_focusMoving = false;
        }

        public bool SetPreset(bool store, int preset)
        {
            ICameraController controller = GetCameraController();
            if (controller == null)
                return false;

            try
            {
                if (store)
                    controller.SetPreset(preset);
                else
                    controller.GotoPreset(preset);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to {0} preset {1}: {2}", store ? "store" : "go to", preset, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Raises the tile's alarm for durationS seconds, on top of the video input's own alarm. A
        /// duration of 0 or less ends it.
        /// </summary>
        public void TriggerCameoAlarm(int durationS)
        {
            m_cameoAlarmTimer.Stop();
            m_cameoAlarm = (durationS > 0);
            if (m_cameoAlarm)
            {
                m_cameoAlarmTimer.Interval = Math.Min(durationS, int.MaxValue / 1000) * 1000;
                m_cameoAlarmTimer.Start();
            }
            FireVideoInputAlarmEvent();
        }

        private void CameoAlarmTimer_Tick(object sender, EventArgs e)
        {
            m_cameoAlarmTimer.Stop();
            m_cameoAlarm = false;
            FireVideoInputAlarmEvent();
        }

        /// <summary>
        /// Freezes the picture, the VCA overlay or both; false and false unfreeze. Either one shows
        /// as frozen.
        /// </summary>
        public bool Freeze(bool video, bool vca)
        {
            if (!m_initialized)
                return false;

            try
            {
                m_axCameo.FreezeFrame(video, vca);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to freeze the video: {0}", ex.Message);
                return false;
            }

            m_frozen = video || vca;
            FireFrozenStateChanged();
            return true;
        }

        /// <summary>
        /// Any mode but 0 records the video shown into the videos folder; 0 ends the recording.
        /// </summary>
        public bool SetRecordingMode(int recordingMode)
        {
            if (recordingMode == 0)
                return StopRecording();

            if (m_mediaFileWriter != null)
                return true;

            IDataStream stream = (m_playbackStream != null) ? m_playbackStream : m_liveStream;
            if (stream == null)
                return false;

            try
            {
                IMediaFileWriter writer = new BVIPMediaFileWriterClass();
                writer.FileFormat = MediaFileFormatEnum.mffISOMP4;
                writer.AddStream(stream, MediaTypeEnum.mteVideo, m_source.EncoderLine, m_cameraName, ProxyCollection.GetUrlWithoutPassword(m_source.Url), m_source.Encoder);
                string fileName = Path.Combine(Config.GetVideosDir(), string.Format("Line{0}_Tile{1}_{2:yyyyMMdd_HHmmss}.mp4", m_tile.LineId, m_tile.CoderId, DateTime.Now));
                writer.StartRecording(fileName, m_cameraName);
                m_mediaFileWriter = writer;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to start recording: {0}", ex.Message);
                return false;
            }
        }

        private bool StopRecording()
        {
            if (m_mediaFileWriter == null)
                return true;

            try
            {
                m_mediaFileWriter.StopRecording();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to stop recording: {0}", ex.Message);
                return false;
            }
            finally
            {
                m_mediaFileWriter = null;
            }
        }

        /// <summary>
        /// Passes a PTZ keyboard event to the Cameo as a key press: Cancel is Escape, Ok Return, the
        /// next and previous control Right and Left, the next and previous category Down and Up.
        /// </summary>
        public bool NotifyPTZKeyboardEvent(int ptzKeyboardEvent)
        {
            if (!m_initialized || ptzKeyboardEvent < 0 || ptzKeyboardEvent >= s_ptzKeyboardEventKeys.Length)
                return false;

            try
            {
                IntPtr key = (IntPtr)s_ptzKeyboardEventKeys[ptzKeyboardEvent];
                SendMessage(m_axCameo.Handle, WM_KEYDOWN, key, IntPtr.Zero);
                SendMessage(m_axCameo.Handle, WM_KEYUP, key, IntPtr.Zero);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to pass PTZ keyboard event {0}: {1}", ptzKeyboardEvent, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Captures the frame shown. The time is that of the last frame; all outputs keep their
        /// defaults (MinValue, 0, null) when no frame could be captured.
        /// </summary>
        public void GetSnapshot(out DateTime timeStampUtc, out int localTimeOffsetS, out Bitmap snapshot)
        {
            timeStampUtc = DateTime.MinValue;
            localTimeOffsetS = 0;
            snapshot = null;

            if (m_displayState != DisplayStateEnum.Display)
                return;

            string path = Path.Combine(Path.GetTempPath(), string.Format("Snapshot_{0}.bmp", Guid.NewGuid()));
            try
            {
                m_axCameo.CaptureFormat = ImageFormatEnum.ifeBitmap;
                if (m_axCameo.CaptureSingleFrame(path))
                {
                    // A copy, so the file can be deleted.
                    using (Bitmap bitmap = new Bitmap(path))
                        snapshot = new Bitmap(bitmap);
                    timeStampUtc = m_timeStampUtc;
                    localTimeOffsetS = m_localTimeOffsetS;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to capture a snapshot: {0}", ex.Message);
            }
            finally
            {
                try { File.Delete(path); }
                catch { }
            }
        }

        #endregion

        #region Playback

        /// <summary>
        /// The speed is in hundredths: 100 plays forward, -50 backward at half speed, 0 pauses.
        /// Steps other than 0 step that many frames and pause. Normal speed on live video stays
        /// live.
        /// </summary>
        public bool SetPlaybackSpeed(int steps, int playbackSpeed)
        {
            if (m_playbackController == null && steps == 0 && playbackSpeed == 100)
                return (m_liveStream != null);

            try
            {
                int speed = (steps != 0) ? 0 : playbackSpeed;
                if (m_playbackController == null)
                {
                    if (!EnterPlayback(speed))
                        return false;
                }
                else if (steps == 0)
                    m_playbackController.Play(playbackSpeed);

                if (steps != 0)
                    m_playbackController.Step(m_playbackStream, steps);

                OnPlaybackSpeed(speed);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to set the playback speed: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Plays back from the given time. A time that has not passed yet returns to live video.
        /// </summary>
        public bool SetPlaybackTime(DateTime playbackTimeUtc)
        {
            try
            {
                if (playbackTimeUtc >= DateTime.UtcNow && m_liveStream != null)
                {
                    if (m_playbackController != null)
                        StopPlayback();
                    return true;
                }

                if (!EnterPlayback(m_playbackSpeed))
                    return false;
                return Seek(playbackTimeUtc);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to set the playback time: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Jumps over skip alarms of the recording, forward when positive, backward when negative.
        /// The search runs in the background; the result tells whether it started.
        /// </summary>
        public bool SetPlaybackSkip(int skip)
        {
            if (skip == 0)
                return (m_playbackController != null);

            try
            {
                if (!EnterPlayback(m_playbackSpeed))
                    return false;

                Time64 currentTime = m_playbackController.GetCurrentDisplayTime();
                if (currentTime == null)
                    return false;

                StopSearch();
                m_skipFromUtc = currentTime.UTC;
                m_skip = skip;
                m_searchResults = new List<ISearchResult>();

                m_searchSession = m_proxy.MediaDatabase.CreateSearchSession(SearchTypeEnum.steEvent);
                m_searchSession.AddIdentifierFilter(GetTrackId());
                foreach (EventTypeEnum eventType in s_alarmEventTypes)
                    m_searchSession.AddEventFilter(eventType);

                m_searchSessionEvents = m_searchSession as _ISearchSessionEvents_Event;
                if (m_searchSessionEvents != null)
                {
                    m_searchSessionEvents.ResultAvailable += SearchSession_ResultAvailable;
                    m_searchSessionEvents.Progress += SearchSession_Progress;
                }
                m_searchSession.Start();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to search for alarms: {0}", ex.Message);
                StopSearch();
                return false;
            }
        }

        private void SearchSession_ResultAvailable(SearchTypeEnum type, ISearchResult result, ISearchSession searchSession)
        {
            RunOnUiThread(delegate
            {
                if (searchSession == m_searchSession && m_searchResults != null)
                    m_searchResults.Add(result);
            });
        }

        /// <summary>
        /// On completion seeks to the skip-th alarm after (or before) the time the skip started
        /// from. With fewer alarms it goes to the last one found.
        /// </summary>
        private void SearchSession_Progress(int progress, ISearchSession searchSession)
        {
            RunOnUiThread(delegate
            {
                if (searchSession != m_searchSession || !searchSession.IsComplete)
                    return;

                List<ISearchResult> candidates = new List<ISearchResult>();
                foreach (ISearchResult result in m_searchResults)
                {
                    // A second of margin keeps a skip from landing on the alarm it started at.
                    double deltaS = (result.StartTime.UTC - m_skipFromUtc).TotalSeconds;
                    if ((m_skip > 0 && deltaS > 1) || (m_skip < 0 && deltaS < -1))
                        candidates.Add(result);
                }
                candidates.Sort(delegate (ISearchResult a, ISearchResult b)
                {
                    int order = a.StartTime.UTC.CompareTo(b.StartTime.UTC);
                    return (m_skip > 0) ? order : -order;
                });

                if (candidates.Count > 0 && m_playbackController != null)
                {
                    try
                    {
                        m_playbackController.Seek(candidates[Math.Min(Math.Abs(m_skip), candidates.Count) - 1].StartTime);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Logger.LogType.Warning, "Failed to skip to the alarm: {0}", ex.Message);
                    }
                }
                StopSearch();
            });
        }

        private void StopSearch()
        {
            if (m_searchSession == null)
                return;

            if (m_searchSessionEvents != null)
            {
                m_searchSessionEvents.ResultAvailable -= SearchSession_ResultAvailable;
                m_searchSessionEvents.Progress -= SearchSession_Progress;
                m_searchSessionEvents = null;
            }
            try { m_searchSession.Stop(); }
            catch { }
            m_searchSession = null;
            m_searchResults = null;
        }

        /// <summary>
        /// The recording of a live source is the track of its line.
        /// </summary>
        private int GetTrackId()
        {
            return (m_liveStream != null) ? m_source.EncoderLine : -1;
        }

        private bool EnterPlayback(int playbackSpeed)
        {
            if (m_playbackController != null)
                return true;
            if (m_proxy == null || m_source == null)
                return false;

            StartPlayback(GetTrackId(), playbackSpeed);
            return true;
        }

        /// <summary>
        /// Replaces the video with the recording of the track. Coming from live video, the playback
        /// starts at the time of the last live frame.
        /// </summary>
        private void StartPlayback(int trackId, int playbackSpeed)
        {
            m_playbackController = new PlaybackControllerClass();
            m_playbackControllerEvents = m_playbackController as _IPlaybackControllerEvents_Event;
            if (m_playbackControllerEvents != null)
                m_playbackControllerEvents.PlaybackSpeed += PlaybackController_PlaybackSpeed;

            try
            {
                IMediaSession mediaSession = m_proxy.MediaDatabase.GetMediaSession(trackId, m_playbackController);
                m_playbackStream = mediaSession.GetVideoStream();
                m_source.VideoDataStream = m_playbackStream;
                m_axCameo.SetVideoStream(m_playbackStream);

                if (m_liveStream != null && m_timeStampUtc != DateTime.MinValue)
                    Seek(m_timeStampUtc);
                m_playbackController.Play(playbackSpeed);
            }
            catch
            {
                // A failed start leaves the live video as it was.
                ReleasePlayback();
                m_source.VideoDataStream = m_liveStream;
                if (m_liveStream != null)
                    m_axCameo.SetVideoStream(m_liveStream);
                throw;
            }

            m_isPlayback = true;
            m_playbackSpeed = playbackSpeed;
            FirePlaybackStateChanged();
            FirePlaybackSpeedChanged();
        }

        /// <summary>
        /// Back to live video.
        /// </summary>
        private void StopPlayback()
        {
            StopSearch();
            ReleasePlayback();

            m_source.VideoDataStream = m_liveStream;
            m_axCameo.SetVideoStream(m_liveStream);

            m_isPlayback = false;
            m_playbackSpeed = 100;
            FirePlaybackStateChanged();
            FirePlaybackSpeedChanged();
        }

        private void ReleasePlayback()
        {
            if (m_playbackControllerEvents != null)
            {
                m_playbackControllerEvents.PlaybackSpeed -= PlaybackController_PlaybackSpeed;
                m_playbackControllerEvents = null;
            }
            m_playbackController = null;
            m_playbackStream = null;
        }

        /// <summary>
        /// Time64 has no class of its own, so the controller's display time is set and sent back.
        /// </summary>
        private bool Seek(DateTime timeUtc)
        {
            Time64 time = m_playbackController.GetCurrentDisplayTime();
            if (time == null)
                return false;

            time.UTC = timeUtc;
            m_playbackController.Seek(time);
            return true;
        }

        private void PlaybackController_PlaybackSpeed(int rate)
        {
            RunOnUiThread(delegate { OnPlaybackSpeed(rate); });
        }

        private void OnPlaybackSpeed(int playbackSpeed)
        {
            if (playbackSpeed == m_playbackSpeed)
                return;
            m_playbackSpeed = playbackSpeed;
            FirePlaybackSpeedChanged();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disconnect();
                m_cameoAlarmTimer.Dispose();
                s_proxyCollection.ConnectResult -= ProxyCollection_ConnectResult;
                s_proxyCollection.ConnectionLost -= ProxyCollection_ConnectionLost;
            }
            base.Dispose(disposing);
        }
    }
}
