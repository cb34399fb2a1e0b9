using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// No DispId of Enabled is in the sources, so none is given.
    /// </summary>
    [ComImport]
    [Guid("649F4002-3DF1-53F5-9342-13F144C030F2")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ILoadBalancingConfiguration
    {
        bool Enabled { get; set; }
    }
}
