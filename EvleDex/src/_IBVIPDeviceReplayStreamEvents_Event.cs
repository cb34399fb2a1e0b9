namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IBVIPDeviceReplayStreamEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IBVIPDeviceReplayStreamEvents), typeof(_IBVIPDeviceReplayStreamEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBVIPDeviceReplayStreamEvents_Event {
    }
}
