namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for NewItemsArrived; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOpenLiveStreamEvents_NewItemsArrivedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pSender, [In, MarshalAs(UnmanagedType.Interface)] IOpenMediaItems pItems);
}
