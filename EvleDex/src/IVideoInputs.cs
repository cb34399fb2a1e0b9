/*
 * COM collection of video inputs that supports foreach, a Count and an indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("81A9CA73-00DB-42C1-A080-FCDCF6CDD3B9")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoInputs : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard enumerator id. The custom marshaler wraps the returned
        /// IEnumVARIANT as a .NET IEnumerator, and FRestricted hides the method from scripting
        /// clients.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this the default member. Because the index is an object, it is passed to
        /// COM as a VARIANT.
        /// </summary>
        [DispId(0)]
        IVideoInput this[[In] object Index] { get; }

        [DispId(1)]
        int Count { get; }
    }
}
