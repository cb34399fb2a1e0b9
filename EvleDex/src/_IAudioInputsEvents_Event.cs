namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IAudioInputsEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IAudioInputsEvents), typeof(_IAudioInputsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IAudioInputsEvents_Event {
    }
}
