using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("777AC827-9526-5890-B106-599C5B75AB57")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface INameValuePair
    {
        [DispId(1)]
        string Name { get; set; }

        [DispId(2)]
        string Value { get; set; }
    }
}
