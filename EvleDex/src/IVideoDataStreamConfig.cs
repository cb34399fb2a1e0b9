using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("E4DA0574-104E-565D-9ABD-2C4C3FA56248")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoDataStreamConfig
    {
        [DispId(1)]
        IVideoProfile Profile { get; set; }

        [DispId(2)]
        bool PreferUnicast { get; set; }

        [DispId(3)]
        StreamingProtocolEnum Protocol { get; set; }
    }
}
