// Stand-in for the video SDK's Cameo ActiveX control (EvleDex.CameoClass, CLSID of AxEvleDex.AxCameo),
// compiled into Interop.EvleDex on Linux in place of the ComImport declaration. Why: the SDK's native
// renderer is not in the tree and Mono's AxHost creates no ActiveX control; the AxHost stand-in
// (stubs/AxHost) creates this class for the CLSID and has it paint. It renders no video: its
// picture is a plain placeholder that names the source of the stream it was given, and a capture
// saves that picture. A stream of the SDK stand-in is shown at once: VideoStatus reports the
// connection (creConnected) and then the first frame. While it is shown, 25 frames a second are
// reported, and each picture painted is a frame: its size is the video's size, and InformationChanged
// reports for it the source's name and the time of this machine's clock. The video has no view; the
// VCA configuration keeps only its display mode. The mouse messages of the control's window (the
// AxHost stand-in hands them on) arrive as MouseAction while mouse events are enabled.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace EvleDex
{
    [Guid("DB74C0E8-23CB-4DF9-AEFC-8F2FFF087A16")]
    public class CameoClass : Cameo, IDisposable
    {
        private string source;
        private Size size;
        private readonly System.Windows.Forms.Timer frames = new System.Windows.Forms.Timer { Interval = 40 };
        private static readonly MouseEventEnum[] mouseEvents = { MouseEventEnum.meeMouseMove, MouseEventEnum.meeLButtonDown, MouseEventEnum.meeLButtonUp,
            MouseEventEnum.meeLButtonDblClk, MouseEventEnum.meeRButtonDown, MouseEventEnum.meeRButtonUp, MouseEventEnum.meeRButtonDblClk,
            MouseEventEnum.meeMButtonDown, MouseEventEnum.meeMButtonUp, MouseEventEnum.meeMButtonDblClk, MouseEventEnum.meeMouseWheel };

        public event _ICameoEvents_MouseActionEventHandler MouseAction;
        public event _ICameoEvents_VideoStatusEventHandler VideoStatus;
        public event _ICameoEvents_InformationChangedEventHandler InformationChanged;
        public event _ICameoEvents_KeyActionEventHandler KeyAction;

        public uint BackColor { get; set; }
        public uint ForeColor { get; set; } = 0xFFFFFF;
        public bool EnableContextMenu { get; set; }
        public bool MouseEventsEnabled { get; set; }
        public bool KeepAspectRatio { get; set; }
        public ImageFormatEnum CaptureFormat { get; set; }
        public int NativeVideoWidth => source == null ? 0 : size.Width;
        public int NativeVideoHeight => source == null ? 0 : size.Height;
        public object View => null;
        public object VcaConfig { get; } = new VcaConfigStandIn();

        /// <summary>
        /// Whether the picture and the VCA overlay are frozen, as FreezeFrame set them.
        /// </summary>
        public bool FrozenVideo { get; private set; }
        public bool FrozenVca { get; private set; }

        public CameoClass()
        {
            frames.Tick += (sender, e) => RaiseInformationChanged(source);
        }

        public void SetVideoStream(object pDataStream)
        {
            DataStreamStandIn stream = pDataStream as DataStreamStandIn;
            if (pDataStream != null && stream == null)
                throw new ArgumentException("The source is not a stream of the video SDK.", nameof(pDataStream));
            source = stream?.Source;
            frames.Enabled = stream != null;
            if (stream != null)
                StandIn.Later(() =>
                {
                    VideoStatus?.Invoke(VideoStatusEnum.vseConnectionStatus, (int)ConnectResultEnum.creConnected, null);
                    VideoStatus?.Invoke(VideoStatusEnum.vseFirstFrame, null, null);
                    RaiseInformationChanged(stream.Source);
                });
        }

        public void ClearDisplay()
        {
            source = null;
            frames.Stop();
        }

        public void FreezeFrame(bool Video, bool Vca)
        {
            FrozenVideo = Video;
            FrozenVca = Vca;
        }

        /// <summary>
        /// Saves the picture, at the size it was last painted, when a stream is shown.
        /// </summary>
        public bool CaptureSingleFrame(string FilePath)
        {
            if (source == null || size.IsEmpty)
                return false;
            using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    Paint(graphics, new Rectangle(Point.Empty, size));
                bitmap.Save(FilePath, CaptureFormat == ImageFormatEnum.ifeJPEG ? ImageFormat.Jpeg : ImageFormat.Bmp);
            }
            return true;
        }

        /// <summary>
        /// Paints the placeholder: the background, and the name of the source shown.
        /// </summary>
        public void Paint(Graphics graphics, Rectangle bounds)
        {
            if (bounds.Width > 0 && bounds.Height > 0 && bounds.Size != size)
            {
                size = bounds.Size;
                if (source != null)
                    StandIn.Later(() => VideoStatus?.Invoke(VideoStatusEnum.vseNativeVideoSizeChanged, null, null));
            }
            if (source != null)
            {
                string shown = source;
                StandIn.Later(() => RaiseInformationChanged(shown));
            }
            using (SolidBrush back = new SolidBrush(ColorTranslator.FromOle((int)BackColor)))
            using (SolidBrush fore = new SolidBrush(ColorTranslator.FromOle((int)ForeColor)))
            using (StringFormat centred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.FillRectangle(back, bounds);
                if (source != null)
                    graphics.DrawString(source, SystemFonts.DefaultFont, fore, bounds, centred);
            }
        }

        /// <summary>
        /// Reports the messages of the control's window from WM_MOUSEMOVE to WM_MOUSEWHEEL as MouseAction
        /// while mouse events are enabled; wParam and lParam are those of the message.
        /// </summary>
        public void MouseMessage(int msg, IntPtr wParam, IntPtr lParam)
        {
            if (MouseEventsEnabled && msg >= 0x200 && msg - 0x200 < mouseEvents.Length)
                MouseAction?.Invoke(mouseEvents[msg - 0x200], (int)wParam, (int)lParam);
        }

        public void Dispose()
        {
            frames.Dispose();
        }

        /// <summary>
        /// Reports the frame of the source's stream, unless another source is shown by now.
        /// </summary>
        private void RaiseInformationChanged(string shown)
        {
            if (shown == source)
                InformationChanged?.Invoke(new CameoInformationStandIn(shown, DateTime.UtcNow));
        }

        stdole.IFontDisp ICameo.Font { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        uint ICameo.FillColor { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        short ICameo.BorderWidth { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        uint ICameo.BorderColor { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        uint ICameo.ActiveBorderColor { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        uint ICameo.InactiveBorderColor { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        stdole.IPictureDisp ICameo.BackgroundPicture { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        uint ICameo.InfoBackColor { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        uint ICameo.InfoForeColor { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        stdole.IFontDisp ICameo.InfoFont { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool ICameo.EnableInWinPTZ { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool ICameo.Active { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        DateFormatEnum ICameo.DateFormat { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool ICameo.Use24HourTimeFormat { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        int ICameo.TextBackStyle { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        uint ICameo.TextBackColor { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool ICameo.DisplayPlayback { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool ICameo.CaptureDetails { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        RendererEnum ICameo.PreferredRenderer { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool ICameo.EnableOverlay { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool ICameo.EnableRendererFallback { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool ICameo.SnapVideoToWindow { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        short ICameo.VideoResolutionWidth => throw StandIn.Absent();
        short ICameo.VideoResolutionHeight => throw StandIn.Absent();
        short ICameo.VideoResolutionAspectX => throw StandIn.Absent();
        short ICameo.VideoResolutionAspectY => throw StandIn.Absent();
        CameoInformation ICameo.CameoInformation => throw StandIn.Absent();
        TimeFormatEnum ICameo.TimeFormat { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        TimeZoneDisplayEnum ICameo.TimeZoneDisplay { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        CameoImageObject ICameo.ImageObject => throw StandIn.Absent();
        OverlayModeEnum ICameo.OverlayMode { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        stdole.IPictureDisp ICameo.ConnectionLossPicture { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        stdole.IPictureDisp ICameo.GapPicture { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        ClickModeEnum ICameo.ClickMode { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        object ICameo.ObjectTracker => throw StandIn.Absent();
        IImageAdjustments ICameo.ImageAdjustments => throw StandIn.Absent();
        ITextOverlay ICameo.TextOverlay => throw StandIn.Absent();
        bool ICameo.SupportFullscreenMode { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        void ICameo.DigitalZoom(short X, short Y, short W, short H) => throw StandIn.Absent();
        void ICameo.SetMouseCursor(MouseCursorEnum CursorType) => throw StandIn.Absent();
        void ICameo.SetMetaDataIcon(MetaDataIconEnum IconType, stdole.IPictureDisp pPicture) => throw StandIn.Absent();
        void ICameo.AddIntermediateFilter(object pFilter) => throw StandIn.Absent();
        void ICameo.SetMetaDataIconPosition(MetaDataIconEnum IconType, int XInPercent, int YInPercent) => throw StandIn.Absent();
        void ICameo.SetMetaDataIcon2(MetaDataIconEnum IconType, stdole.IPictureDisp pPicture, int XInPercent, int YInPercent) => throw StandIn.Absent();
    }

    /// <summary>
    /// The information of one frame: the name of its source, and the time it was shown (UTC) with
    /// this machine's zone offset in minutes.
    /// </summary>
    internal sealed class CameoInformationStandIn : CameoInformation
    {
        public CameoInformationStandIn(string cameraName, DateTime time)
        {
            CameraName = cameraName;
            Time = time;
            TimeZoneOffset = (int)TimeZoneInfo.Local.GetUtcOffset(time).TotalMinutes;
        }

        public string CameraName { get; }
        public DateTime Time { get; }
        public int TimeZoneOffset { get; }

        AuthenticityEnum ICameoInformation.AuthenticationStatus => throw StandIn.Absent();
        string ICameoInformation.DeviceName => throw StandIn.Absent();
        string ICameoInformation.MacAddress => throw StandIn.Absent();
        string ICameoInformation.UniqueID => throw StandIn.Absent();
        double ICameoInformation.CompressionRatio => throw StandIn.Absent();
        int ICameoInformation.Coding => throw StandIn.Absent();
        int ICameoInformation.Flags => throw StandIn.Absent();
        bool ICameoInformation.Discontinuity => throw StandIn.Absent();
    }

    /// <summary>
    /// The control's VCA configuration: it keeps the display mode of the metadata overlay (there
    /// is no metadata to draw).
    /// </summary>
    internal sealed class VcaConfigStandIn : IVcaConfig
    {
        public VcaDisplayModesEnum DisplayMode { get; set; }

        uint IVcaConfig.ViprocId => throw StandIn.Absent();
        void IVcaConfig.AttachPlugin(uint ViprocId, uint PluginID, uint Mode, string Language) => throw StandIn.Absent();
        void IVcaConfig.UploadConfiguration() => throw StandIn.Absent();
        void IVcaConfig.DownloadConfiguration() => throw StandIn.Absent();
        VcaConfigData IVcaConfig.Configuration { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        void IVcaConfig.SetConfigTags(VcaConfigData pConfigTag) => throw StandIn.Absent();
        void IVcaConfig.Initialize() => throw StandIn.Absent();
        VcaConfigStateEnum IVcaConfig.State { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        string IVcaConfig.GetOption(string Option) => throw StandIn.Absent();
        void IVcaConfig.SetOption(string Option, string Value) => throw StandIn.Absent();
        void IVcaConfig.Uninitialize() => throw StandIn.Absent();
    }
}
