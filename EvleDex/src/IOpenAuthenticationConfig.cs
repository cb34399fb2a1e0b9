using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("B58BE588-4577-583D-B025-AC258DCB0E4D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenAuthenticationConfig
    {
        [DispId(0x60010000)]
        AuthenticityStateEnum AuthenticationThreshold { get; set; }
    }
}
