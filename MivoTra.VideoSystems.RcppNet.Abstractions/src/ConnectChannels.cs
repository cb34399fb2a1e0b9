/*
 * Bit flags for connection channels; AvChannels combines video and audio into 0x0003.
 */
using System;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    [Flags]
    public enum ConnectChannels : uint
    {
        VideoChannel = 0x0001,
        AudioChannel = 0x0002,
        DataChannel = 0x0004,
        AvChannels = VideoChannel | AudioChannel
    }
}
