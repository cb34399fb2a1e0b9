/*
 * Wraps a creatable COM collection of media sessions. foreach walks it through the new-enum
 * member, and Remove takes out one session.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("1062A026-F074-4555-9A05-2105AC01E012"), ComImport]
    public class BVIPMediaSessionsClass : IMediaSessions, BVIPMediaSessions, System.Collections.IEnumerable
    {
        /// <summary>
        /// The custom marshaler converts the returned IEnumVARIANT so that managed foreach can
        /// iterate.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// The session to drop is passed as an IMediaSession interface pointer.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface), In] IMediaSession pMediaSession);
    }
}
