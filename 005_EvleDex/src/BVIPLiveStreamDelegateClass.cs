namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegate stream implementing IDataStream; events come through _IDataStreamEvents_Event.
    /// </summary>
    [Guid("601E2FE2-7EC5-498C-9214-F889329CE5D3"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("EvleDex._IDataStreamEvents\0\0"), ComImport]
    public class BVIPLiveStreamDelegateClass : IDataStream, BVIPLiveStreamDelegate, _IDataStreamEvents_Event
    {
        /// <summary>
        /// The filter is passed as an untyped IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void Stop([In, MarshalAs(UnmanagedType.IUnknown)] object pFilter);
    }
}
