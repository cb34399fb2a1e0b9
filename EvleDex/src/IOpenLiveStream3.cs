using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("94A0C2E0-BFE3-5D77-96AD-4121ECB1570A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenLiveStream3
    {
        [DispId(0x60010000)]
        bool ExclusiveROI { get; }
    }
}
