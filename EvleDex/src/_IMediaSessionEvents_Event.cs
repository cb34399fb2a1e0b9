namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IMediaSessionEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IMediaSessionEvents), typeof(_IMediaSessionEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMediaSessionEvents_Event {
    }
}
