namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IObjectTrackerEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IObjectTrackerEvents), typeof(_IObjectTrackerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IObjectTrackerEvents_Event {

        event _IObjectTrackerEvents_ObjectTrackedEventHandler ObjectTracked;
        event _IObjectTrackerEvents_ObjectUntrackedEventHandler ObjectUntracked;
        event _IObjectTrackerEvents_ObjectLostEventHandler ObjectLost;
        event _IObjectTrackerEvents_TrackModeChangedEventHandler TrackModeChanged;
    }
}
