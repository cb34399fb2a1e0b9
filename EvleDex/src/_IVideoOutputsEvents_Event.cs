namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IVideoOutputsEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IVideoOutputsEvents), typeof(_IVideoOutputsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVideoOutputsEvents_Event {
    }
}
