namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IMediaFileWriterEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IMediaFileWriterEvents), typeof(_IMediaFileWriterEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMediaFileWriterEvents_Event {

        event _IMediaFileWriterEvents_RecordingStoppedEventHandler RecordingStopped;
        event _IMediaFileWriterEvents_ProgressEventHandler Progress;
        event _IMediaFileWriterEvents_NewFileCreatedEventHandler NewFileCreated;
    }
}
