/*
 * Wraps a COM certificate collection that callers walk with foreach or read by index, with Count
 * giving its size.
 */
namespace EvleDex {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Enumeration goes through DISPID_NEWENUM, with IEnumVARIANT adapted by the custom marshaler.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("6C7BCA68-D591-4CFE-971D-6A62D7657C24")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class CertificatesClass : ICertificates, Certificates, IEnumerable {
        
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarsh" +
            "aler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f" +
            "7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// The index is an object marshaled as a VARIANT, so both numbers and strings compile;
        /// which kinds are accepted is decided by the component. DispId 0 makes the indexer the
        /// default member for late-bound callers.
        /// </summary>
        [DispId(0)]
        public virtual extern Certificate this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Count is fetched from the component on each read, not cached.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
