namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Bits of a tile connection's Flags besides the transport bits (8 TCP, 32 UDP, 65536
    /// multicast tried, 131072 force UDP) that SourceInfo reads.
    /// </summary>
    public enum EncoderFlagsEnum
    {
        LeftPTZKey = 2048,          // audio on the left trackball tile
        RightPTZKey = 4096,         // audio on the right trackball tile
        Metadata = 0x40000          // show the metadata overlay
    }

    /// <summary>
    /// Modes of the info overlay request (SetInfoOverlayMode) sent by the keyboards.
    /// </summary>
    public static class eInfoOverlayMode
    {
        public const int INFO_OVERLAY_CAMERA = 1;
        public const int INFO_OVERLAY_SALVO = 2;
    }

    /// <summary>
    /// Bits of the "permissions" setting.
    /// </summary>
    public enum eDBUserPermission
    {
        cEDBUPReplay = 0x01
    }

    /// <summary>
    /// Action id of the PTZ messages to IPMatrixController.OnPTZIF.
    /// </summary>
    public enum PtzifControlMessages : uint
    {
        SEL_CMD_PTZ = 100
    }
}
