/*
 * Delegate matching StateChanged in _IVcaConfigEvents, hidden from COM by ComVisible(false).
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IVcaConfigEvents_StateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IVcaConfig EventSource, [In] VcaConfigStateEnum State);
}
