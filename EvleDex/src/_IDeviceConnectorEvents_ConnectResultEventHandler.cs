namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for ConnectResult; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDeviceConnectorEvents_ConnectResultEventHandler([In] ConnectResultEnum ConnectResult, [In, MarshalAs(UnmanagedType.BStr)] string URL, [In, MarshalAs(UnmanagedType.Interface)] IDeviceProxy pDeviceProxy);
}
