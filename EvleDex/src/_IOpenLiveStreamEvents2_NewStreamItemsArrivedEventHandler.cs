namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for NewStreamItemsArrived; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOpenLiveStreamEvents2_NewStreamItemsArrivedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pSender, [In, MarshalAs(UnmanagedType.Interface)] IOpenStreamItems pItems);
}
