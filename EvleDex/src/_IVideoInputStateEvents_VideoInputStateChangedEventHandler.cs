/*
 * Delegate matching VideoInputStateChanged, with the same two parameters, hidden from COM.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IVideoInputStateEvents_VideoInputStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IVideoInput pEventSource, [In] VideoInputStateEnum VideoInputState);
}
