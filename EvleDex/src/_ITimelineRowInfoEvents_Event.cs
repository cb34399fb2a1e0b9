namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _ITimelineRowInfoEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_ITimelineRowInfoEvents), typeof(_ITimelineRowInfoEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ITimelineRowInfoEvents_Event {
    }
}
