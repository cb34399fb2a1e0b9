namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IMediaDatabaseEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IMediaDatabaseEvents), typeof(_IMediaDatabaseEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMediaDatabaseEvents_Event {

        event _IMediaDatabaseEvents_ProgressEventHandler Progress;
        event _IMediaDatabaseEvents_InfoEventHandler Info;
    }
}
