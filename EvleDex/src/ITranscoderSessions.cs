using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("129F4870-FAB1-5AEE-BBDB-1E7BBE94CDF9")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITranscoderSessions
    {
        [DispId(1)]
        int Total { get; }

        [DispId(2)]
        int Available { get; }
    }
}
