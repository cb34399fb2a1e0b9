/*
 * Delegate matching Connection, receiving the IMediaSession as an interface pointer.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IVideoOutputChannelEvents_ConnectionEventHandler([MarshalAs(UnmanagedType.Interface)] IMediaSession pMediaSession);
}
