namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IBVIPLiveEmulationStreamEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IBVIPLiveEmulationStreamEvents), typeof(_IBVIPLiveEmulationStreamEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBVIPLiveEmulationStreamEvents_Event {
    }
}
