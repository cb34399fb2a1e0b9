using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// No DispId of CameoCount, Description, LayoutID is in the sources, so none is given.
    /// </summary>
    [ComImport]
    [Guid("2ECB967C-5E66-538A-961B-7EDF7FF212B2")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDisplayLayout
    {
        int CameoCount { get; }

        string Description { get; }

        int LayoutID { get; }
    }
}
