namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenObjectTrackerEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenObjectTrackerEvents), typeof(_IOpenObjectTrackerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenObjectTrackerEvents_Event {

        event _IOpenObjectTrackerEvents_TrackModeChangedEventHandler TrackModeChanged;
        event _IOpenObjectTrackerEvents_ObjectTrackedEventHandler ObjectTracked;
        event _IOpenObjectTrackerEvents_TrackStatusChangedEventHandler TrackStatusChanged;
    }
}
