namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for ExclusiveROI; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOpenLiveStreamEvents3_ExclusiveROIEventHandler([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In] bool Value);
}
