using System;

namespace Britetec
{
    /// <summary>
    /// Numeric values are fixed so they can be stored or exchanged as integers; renumbering would
    /// change their meaning.
    /// </summary>
    public enum MonotonyType
    {
        /// <summary>
        /// No monotony
        /// </summary>
        None = 0,

        /// <summary>
        /// Increases
        /// </summary>
        Increasing = 1,

        /// <summary>
        ///  Decreases
        /// </summary>
        Decreasing = 2
    }
    /// <summary>
    /// automatic VideoResolution - the trending: lower/higher the better
    /// </summary>
    public enum AutomaticVideoResolutionMode
    {
        /// <summary> Always use Standard Bestview/Desktop settings (in 'Bestview'/'Desktopview' configuration mode) or no change (in 'No Changes' configuration mode) </summary>
        Off = 0,

        /// <summary> change Graphics Mode in Bestview configuration mode with refresh rate of 60 Hz wherever possible, otherwise choose the best VesaId </summary>
        BestAt60Hz = 1,

        /// <summary> change Graphics Mode in Bestview configuration mode with refresh rate of 50 Hz wherever possible, otherwise choose the best VesaId </summary>
        BestAt50Hz = 2,

        /// <summary> change Graphics Mode in Bestview configuration mode with refresh rate of 30 Hz wherever possible, otherwise choose the best VesaId </summary>
        BestAt30Hz = 3,

        /// <summary> change Graphics Mode in Bestview configuration mode to 1080p@60Hz wherever possible, otherwise choose the best VesaId </summary>
        BestAt1080p60 = 4,

        /// <summary> change Graphics Mode in Bestview configuration mode to 1080p@50Hz wherever possible, otherwise choose the best VesaId </summary>
        BestAt1080p50 = 5,

        /// <summary> change Graphics Mode in Bestview configuration mode to 720p@60Hz wherever possible, otherwise choose the best VesaId </summary>
        BestAt720p60 = 6,

        /// <summary> change Graphics Mode in Bestview configuration mode to 720p@50Hz wherever possible, otherwise choose the best VesaId </summary>
        BestAt720p50 = 7,

        /// <summary> change Graphics Mode in Bestview configuration mode to 'Native(Preferred)@60Hz' -> Mode, wherever possible, otherwise choose the best VesaId </summary>
        BestNative60Hz = 8,

        /// <summary> change Graphics Mode in Bestview configuration mode to 'Native(Preferred)@50Hz' -> Mode, wherever possible, otherwise choose the best VesaId </summary>
        BestNative50Hz = 9,

        /// <summary> Undefined resolution mode </summary>
        Undefined = 10
    }

    /// <summary>
    /// How the digital zoom is persisted
    /// </summary>
    public enum DigitalZoomPersistenceMode
    {
        /// <summary>
        /// Values 0 to 3 are the wire form passed with SetDigitalZoomPersistenceMode; keep them
        /// stable.
        /// </summary>
        Ignore = 0,
        PerSource = 1,
        PerSourceAndSink = 2,
        PerCameraKey = 3
    }

    // RCP API definitions
    public enum DisplayOrientationMode
    {
        /// <summary>
        /// None is 0 so an unset field reads as no orientation; the other values go out with
        /// SetTargetDisplayOrientation.
        /// </summary>
        None = 0,
        Landscape = 1,
        Portrait = 2,
        LandscapeRotated = 3,
        PortraitRotated = 4
    }

    // RCP API definitions
    public enum FallbackStreamingProtocolType
    {
        /// <summary>
        /// Keep default behavior, no fallback in case of issues for Unicast
        /// </summary>
        NoFallbackPreference,

        /// <summary>
        /// In case the selected Streaming mode (Unicast/Multicast) is not working fallback to UDP Multicast
        /// </summary>
        FallbackToUdpMulticast,

        /// <summary>
        /// In case the selected Streaming mode (Unicast/Multicast) is not working fallback to UDP Unicast
        /// </summary>
        FallbackToUdpUnicast,

        /// <summary>
        /// In case the selected Streaming mode (Unicast/Multicast) is not working fallback to TCP
        /// </summary>
        FallbackToTcp
    }

    /// <summary>
    /// Idle is the default value, so a freshly created display starts idle.
    /// </summary>
    public enum DisplayStateEnum
    {
        Idle,
        ConnectError,
        Display
    }

    /// <summary>
    /// StateChanged lets callers react to State changes without polling; the visible flag pairs
    /// with a has-changed flag that the caller clears after handling it.
    /// </summary>
    internal interface IDisplay
    {
        event EventHandler StateChanged;
        bool DecodeAudio { set; }
        DisplayStateEnum State { get; }
        void ResetState();
        void Redraw(System.Drawing.Graphics graphics, int x, int y, System.DateTime time);
        /// <summary>
        /// Queues drawing work instead of painting directly, as the alternative to Redraw with the
        /// same position and time arguments.
        /// </summary>
        void AddRedrawJobs(System.Collections.Generic.List<Britetec.VidosLite.DrawJob> drawJobs, int x, int y, System.DateTime time);
        void SetVisible(bool visible);
        bool GetVisible();
        /// <summary>
        /// Stays true until ClearVisibleHasChanged is called, so a caller that never clears it will
        /// see every check as a change.
        /// </summary>
        bool GetVisibleHasChanged();
        void ClearVisibleHasChanged();
    }

    /// <summary>
    /// Each value is a relative memory weight per resolution class, so 1080p costs twice as much as
    /// 640x480 (6 against 3) and 4K costs four times as much (12).
    /// </summary>
    public enum VideoMemoryCostIndicator
    {
        SubHD = 3,   // 640  x  480
        HD    = 4,   // 1280 x  720
        FHD   = 6,   // 1920 x 1080
        SubUHD = 9,  // 2560 x 1440
        UHD   = 12   // 3840 x 2160
    }

    /// <summary>
    /// Bit flags. The mask values VCD, Configuration and OmitStreams each cover a group of single
    /// bits, so test a single flag with a bitwise AND rather than an equality check.
    /// </summary>
    public enum VcaPluginDisplayMode : uint
    {
        VcaPluginDisplayNone = 0,
        VcaDisplayModeVCD = 0x000000FF,
        VcaDisplayModeObjects = 0x00000001,
        VcaDisplayModeBoundingBoxes = 0x00000002,
        VcaDisplayModeDetectEvents = 0x00000004,
        VcaDisplayModeShowAlarms = 0x00000008,
        VcaDisplayModeShowTrajectories = 0x00000010,
        VcaDisplayModeShowHeadDetection = 0x00000020,
        VcaDisplayModeShowClass = 0x00000040,
        VcaDisplayModeShowFoot = 0x00000080,
        VcaDisplayModeConfiguration = 0x0000FF00,
        /// <summary>
        /// 0xE700 is the configuration group without 0x0800 (ShowConfigPlugin) and 0x1000
        /// (EnableEditing); 0xEF00 below adds ShowConfigPlugin back.
        /// </summary>
        VcaDisplayModeShowConfiguration = 0x0000E700,
        VcaDisplayModeShowPluginConfig = 0x0000EF00,
        VcaDisplayModeActiveCells = 0x00000100,
        VcaDisplayModeDetectorAreas = 0x00000200,
        VcaDisplayModeDetectorDirections = 0x00000400,
        VcaDisplayModeShowConfigPlugin = 0x00000800,
        VcaDisplayModeEnableEditing = 0x00001000,
        VcaDisplayModeOmitStreams = 0x000F0000,
        VcaDisplayModeOmitOriginStream = 0x00010000,
        VcaDisplayModeOmitStream1 = 0x00020000,
        VcaDisplayModeOmitStream2 = 0x00040000,
        /// <summary>
        /// 0x000E0000 combines OmitStream1, OmitStream2 and bit 0x80000, leaving only
        /// OmitOriginStream clear.
        /// </summary>
        VcaDisplayModeOmitAllbutOrigin = 0x000E0000,
        VcaDisplayModeShowObjectStationary = 0x00100000,
        VcaDisplayModeShowObjectVelocity = 0x00200000,
        VcaDisplayModeShowObjectSize = 0x00400000,
        VcaDisplayModeShowAttributes = 0x00800000,
        /// <summary>
        /// Uses the top bit of the uint, which is why the underlying type is unsigned.
        /// </summary>
        VcaDisplayModeShowObjectShowId = 0x80000000,
    };
}//namespace
