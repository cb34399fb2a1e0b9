/*
 * Wraps a COM collection of device information entries. The class declares only an enumerator, so
 * managed code walks the collection with foreach.
 */
namespace EvleDex {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("C659ECEF-BFE2-4793-A16C-7E7DDD1C76CC")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeviceInfosClass : IDeviceInfos, DeviceInfos, IEnumerable {
        
        /// <summary>
        /// This is the DISPID_NEWENUM slot; the custom marshaler converts the native IEnumVARIANT
        /// into a managed IEnumerator.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarsh" +
            "aler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f" +
            "7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
