namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IMediaFileReaderEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IMediaFileReaderEvents), typeof(_IMediaFileReaderEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMediaFileReaderEvents_Event {
    }
}
