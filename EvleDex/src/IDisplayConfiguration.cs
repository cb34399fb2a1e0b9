using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// No DispId of Layout is in the sources, so none is given.
    /// </summary>
    [ComImport]
    [Guid("7A553887-BAC4-5FF0-BE89-906DDBB96FEB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDisplayConfiguration
    {
        IDisplayLayout Layout { get; set; }
    }
}
