namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IRelaysEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IRelaysEvents), typeof(_IRelaysEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IRelaysEvents_Event {
    }
}
