namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IVideoInputsEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IVideoInputsEvents), typeof(_IVideoInputsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVideoInputsEvents_Event {
    }
}
