namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for EventReceived; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRawEvents_EventReceivedEventHandler([In, MarshalAs(UnmanagedType.Interface)] OnvifDeviceProxy pEventSource, [In, MarshalAs(UnmanagedType.BStr)] string Message);
}
