namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenPlaybackControllerEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenPlaybackControllerEvents), typeof(_IOpenPlaybackControllerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenPlaybackControllerEvents_Event {

        event _IOpenPlaybackControllerEvents_SeekTimeEventHandler SeekTime;
        event _IOpenPlaybackControllerEvents_StepCountEventHandler StepCount;
        event _IOpenPlaybackControllerEvents_PlaybackTime2EventHandler PlaybackTime2;
    }
}
