/*
 * Wraps a COM collection of video output channels, so managed code can walk it with foreach and
 * index into it, with both operations served by the native object.
 */
namespace EvleDex {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4BB369F8-C9A9-4CE7-BC38-02711D56C5C0")]
    [ComImport()]
    public class BVIPVideoOutputChannelsClass : IVideoOutputChannels, BVIPVideoOutputChannels, IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM slot; the custom marshaler turns the native
        /// IEnumVARIANT into an IEnumerator that foreach can use.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarsh" +
            "aler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f" +
            "7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 marks this indexer as the default member, and the object index travels to COM
        /// as a VARIANT.
        /// </summary>
        [DispId(0)]
        public virtual extern IVideoOutputChannel this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
