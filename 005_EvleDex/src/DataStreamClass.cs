namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("B22C6346-B3CA-4429-8A96-5F59B5B33B95")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IDataStreamEvents\0\0")]
    public class DataStreamClass : IDataStream, DataStream, _IDataStreamEvents_Event {
        
        /// <summary>
        /// Stop takes the filter as IUnknown, so any COM object can be passed without a type check.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop([MarshalAs(UnmanagedType.IUnknown), In()] object pFilter);
    }
}
