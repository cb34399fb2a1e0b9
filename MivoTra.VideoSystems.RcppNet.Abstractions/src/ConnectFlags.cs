using System;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    /// <summary>
    /// Bit flags that can be ORed together; several of them only take effect with particular coder
    /// modes, as noted beside each one.
    /// </summary>
    [Flags]
    public enum ConnectFlags : ushort
    {
        FlagSubstitute = 0x0001, // Send substitute instead of audio/video
        FlagMpeg4 = 0x0002, // Switch to MPEG4 instead of JPEG
        FlagMpeg2 = 0x0004, // Switch to MPEG2 instead of JPEG
        FlagTcp = 0x0008, // TCP (only with IRAN_TCP, otherwise UDP)
        FlagHdd = 0x0010, // Read recorded data from HD (only with IRAN, IRAN_VCA, IRAN_D)
        FlagForceUnicast = 0x0020, // Force RTP/UDP (or RTP/TCP) even if MULTICAST is configured for that channel
        FlagVca = 0x0040 // Connect as VCA task
    }
}
