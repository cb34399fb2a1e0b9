namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _ITimelineEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_ITimelineEvents), typeof(_ITimelineEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ITimelineEvents_Event {
    }
}
