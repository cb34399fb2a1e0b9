/*
 * COM collection of video profiles with a count, an enumerator, and an indexer that takes an Int32
 * rather than a VARIANT.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;


namespace EvleDex
{
    [ComImport]
    [Guid("16C912F0-5527-44AA-BB16-07384D13ADEE")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoProfiles : IEnumerable
    {
        [DispId(0)]
        IVideoProfile this[[In]Int32 Index]
        {
            // FDefaultCollelem marks this getter as the collection's default element accessor, and
            // the profile returns as a COM interface pointer.
            [TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enum id; the marshaler exposes the COM enumerator as
        /// IEnumerator.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(1)]
        Int32 Count { get; }
    }
}
