namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for DisplayConfigurationChanged; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IVideoOutputEvents2_DisplayConfigurationChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDisplayConfiguration pDisplayConfiguration, [In, MarshalAs(UnmanagedType.Interface)] IVideoOutput pVideoOutput);
}
