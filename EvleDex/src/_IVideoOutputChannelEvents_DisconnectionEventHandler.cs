/*
 * Delegate matching Disconnection, receiving the IMediaSession and a short Status.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IVideoOutputChannelEvents_DisconnectionEventHandler([MarshalAs(UnmanagedType.Interface)] IMediaSession pMediaSession, short Status);
}
