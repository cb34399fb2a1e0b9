/*
 * Delegate with the same parameters as StateChanged in _IRelayEvents, hidden from COM.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IRelayEvents_StateChangedEventHandler(
                    [In, MarshalAs(UnmanagedType.Interface)] IRelay pEventSource, 
                    [In] bool State);
}
