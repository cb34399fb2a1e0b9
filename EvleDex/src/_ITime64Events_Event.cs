namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _ITime64Events declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_ITime64Events), typeof(_ITime64Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ITime64Events_Event {
    }
}
