using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("76A6C855-A5AB-5A70-B0E3-E27278C3C76F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPStreamItemProvider
    {
    }
}
