using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("7BF64E65-7AA7-5F19-BCBC-57F1CD30FBFF")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAudioInput
    {
        [DispId(1)]
        IDataStream Stream { get; }

        [DispId(2)]
        string Name { get; }
    }
}
