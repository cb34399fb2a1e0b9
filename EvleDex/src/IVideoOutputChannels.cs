/*
 * COM collection of video output channels that supports foreach and an indexer taking an object
 * passed as a VARIANT. Unlike the input and output collections, it has no Count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("EE133678-4EB1-4E27-AF8A-B053ECDC1501")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoOutputChannels : IEnumerable
    {
        /// <summary>
        /// The custom marshaler turns the COM enumerator into an IEnumerator so that foreach works.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(0)]
        IVideoOutputChannel this[[In] object Index] { get; }
    }

}
