namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IPlaybackControllerEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IPlaybackControllerEvents), typeof(_IPlaybackControllerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IPlaybackControllerEvents_Event {

        event _IPlaybackControllerEvents_PlaybackTimeEventHandler PlaybackTime;
        event _IPlaybackControllerEvents_PlaybackSpeedEventHandler PlaybackSpeed;
    }
}
