namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for DeviceEventReceived; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDeviceProxyEvents_DeviceEventReceivedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pEventSource, [In, MarshalAs(UnmanagedType.Interface)] BVIPDeviceEvent pEvent);
}
