namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// IUnknown-based event interface like the other Open* source interfaces; its methods are
    /// bound by vtable slot, so they must keep this order.
    /// </summary>
    [Guid("7DDA9060-054F-4DC4-AB30-C5A3630723D5")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IOpenLiveStreamEvents {

        [MethodImpl(MethodImplOptions.InternalCall)]
        void NewItemsArrived([In, MarshalAs(UnmanagedType.IDispatch)] object pSender, [In, MarshalAs(UnmanagedType.Interface)] IOpenMediaItems pItems);
    }
}
