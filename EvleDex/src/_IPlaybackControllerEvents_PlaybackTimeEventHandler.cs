/*
 * Delegate matching PlaybackTime; its Time64 argument is marshaled as a COM interface pointer.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IPlaybackControllerEvents_PlaybackTimeEventHandler([In, MarshalAs(UnmanagedType.Interface)] Time64 pCurrentPlaybackTime);
}
