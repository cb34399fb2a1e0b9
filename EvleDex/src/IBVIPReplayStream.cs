using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("F5650204-E7C4-562B-B700-1883A338D608")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPReplayStream
    {
    }
}
