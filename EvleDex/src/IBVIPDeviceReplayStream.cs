using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("E091705F-E5CE-5580-88E6-91EB3FBA0D3D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPDeviceReplayStream
    {
    }
}
