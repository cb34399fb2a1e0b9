using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("E0E648F0-2C9D-5B8B-ADFF-733FEB4E2390")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IOnvifDeviceProxy
    {
        [DispId(1)]
        IRawEventConfig RawEventConfig { get; }
    }
}
