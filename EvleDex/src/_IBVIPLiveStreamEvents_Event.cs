namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IBVIPLiveStreamEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IBVIPLiveStreamEvents), typeof(_IBVIPLiveStreamEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBVIPLiveStreamEvents_Event {
    }
}
