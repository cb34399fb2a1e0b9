/*
 * Declares viewer option enums: a 32-bit context menu flag set split into operation and
 * configuration halves, debug mode flags, rendering levels and banner positions.
 */
using System.Windows.Forms;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// The low 16 bits, covered by MaskOperations (0xFFFF), hold operation options and the high 16
    /// bits, covered by MaskConfiguration (0xFFFF0000), hold configuration options, so ANDing a
    /// value with either mask isolates one group; MaskAll works out to 0xFFFFFFFF.
    /// </summary>
    public enum ContextMenuOption : uint
    {
        Off = 0x0000,
        CameraInfo = 0x0001,
        CameraConnections = 0x0002,
        SalvoConnections = 0x0004,
        MonitorLayout = 0x0008,
        Freezing = 0x0010,
        Fullscreen = 0x0020,
        FavoriteLoading = 0x0040,
        FavoriteModification = 0x0080,
        PresetAccess = 0x0100,
        PresetModification = 0x0200,
        ConnectionModification = 0x0400,
        MaskOperations = 0xFFFF,

        ScreenSwapping = 0x00010000,
        ScreenAssignmentMode = 0x00020000,
        AspectRatios = 0x00040000,
        ScreenSettings = 0x00080000,
        MousePTZ = 0x00100000,
        DigitalZoomPersistenceMode = 0x00200000,
        TextOverlay = 0x00400000,
        MetadataOverlay = 0x00800000,
        InsightsOverlay = 0x01000000,

        GPUDecoding = 0x02000000,

        ContextMenuToolTip = 0x40000000,
        ContextMenu = 0x80000000,

        MaskConfiguration = 0xFFFF0000,

        MaskAll = MaskOperations | MaskConfiguration,
    }

    /// <summary>
    /// Flags are powers of two, so ExtendedLogging | DumpFiles gives 0x03, and None (0) means no
    /// flag is set.
    /// </summary>
    public enum DebugModeType
    {
        None                        = 0x00,
        ExtendedLogging             = 0x01,
        DumpFiles                   = 0x02,
        BVIPLiveExports             = 0x04,
    }

    /// <summary>
    /// Explicit values fix each level's number at 0 to 3 in the listed order.
    /// </summary>
    public enum RenderingModeType
    {
        Default = 0,
        Essential = 1,
        Fluent = 2,
        Best = 3
    }

    public enum BannerPositionType
    {
        Top = 0,
        Center = 1,
        Bottom = 2
    }
}
