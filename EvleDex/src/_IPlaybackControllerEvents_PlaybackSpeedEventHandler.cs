/*
 * Delegate matching PlaybackSpeed, hidden from COM, receiving the rate as an int.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IPlaybackControllerEvents_PlaybackSpeedEventHandler([In] int Rate);
}
