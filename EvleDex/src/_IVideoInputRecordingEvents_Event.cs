namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IVideoInputRecordingEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IVideoInputRecordingEvents), typeof(_IVideoInputRecordingEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVideoInputRecordingEvents_Event {

        event _IVideoInputRecordingEvents_RecordingStateChangedEventHandler RecordingStateChanged;
    }
}
