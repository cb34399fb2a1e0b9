namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _ISearchSessionEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_ISearchSessionEvents), typeof(_ISearchSessionEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISearchSessionEvents_Event {

        event _ISearchSessionEvents_ProgressEventHandler Progress;
        event _ISearchSessionEvents_ResultAvailableEventHandler ResultAvailable;
        event _ISearchSessionEvents_TimelineAvailableEventHandler TimelineAvailable;
        event _ISearchSessionEvents_TrackAvailableEventHandler TrackAvailable;
        event _ISearchSessionEvents_VcaConfigResultAvailableEventHandler VcaConfigResultAvailable;
        event _ISearchSessionEvents_DataSizeResultAvailableEventHandler DataSizeResultAvailable;
    }
}
