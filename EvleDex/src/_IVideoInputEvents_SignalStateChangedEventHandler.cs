/*
 * Delegate with the same four parameters as SignalStateChanged: the IVideoInput source and the
 * signal, motion and alarm flags.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IVideoInputEvents_SignalStateChangedEventHandler(
                    [In, MarshalAs(UnmanagedType.Interface)] IVideoInput pEventSource, 
                    [In] bool SignalState, 
                    [In] bool Motion, 
                    [In] bool Alarm);
}
