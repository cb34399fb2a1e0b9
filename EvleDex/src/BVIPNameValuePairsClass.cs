/*
 * Wraps a creatable COM list of name-value pairs. Items are added with AddItem, read through the
 * default indexer, counted with Count and enumerated with foreach.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("0C2DF6A9-6B1B-493A-91C3-B9978192BF6C"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class BVIPNameValuePairsClass : INameValuePairs, BVIPNameValuePairs, System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void AddItem([MarshalAs(UnmanagedType.Interface), In] INameValuePair pNameValuePair);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The index is typed object, so it travels as a VARIANT, and the COM object decides which
        /// kinds of index it accepts. DispId 0 makes this the default member.
        /// </summary>
        [DispId(0)]
        public virtual extern INameValuePair this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Count is read-only and is fetched from the COM object on every read.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
