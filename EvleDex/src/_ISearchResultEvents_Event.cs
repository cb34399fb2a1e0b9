namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _ISearchResultEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_ISearchResultEvents), typeof(_ISearchResultEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISearchResultEvents_Event {
    }
}
