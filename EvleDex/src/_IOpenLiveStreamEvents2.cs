namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// IUnknown-based event interface like the other Open* source interfaces; its methods are
    /// bound by vtable slot, so they must keep this order.
    /// </summary>
    [Guid("67AD0FD8-9C32-4DF9-B677-74D649262082")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IOpenLiveStreamEvents2 {

        [MethodImpl(MethodImplOptions.InternalCall)]
        void NewStreamItemsArrived([In, MarshalAs(UnmanagedType.IDispatch)] object pSender, [In, MarshalAs(UnmanagedType.Interface)] IOpenStreamItems pItems);
    }
}
