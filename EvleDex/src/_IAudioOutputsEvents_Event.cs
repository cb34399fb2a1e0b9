namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IAudioOutputsEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IAudioOutputsEvents), typeof(_IAudioOutputsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IAudioOutputsEvents_Event {
    }
}
