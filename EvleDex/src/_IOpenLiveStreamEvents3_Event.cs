namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenLiveStreamEvents3 as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenLiveStreamEvents3), typeof(_IOpenLiveStreamEvents3_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenLiveStreamEvents3_Event {

        event _IOpenLiveStreamEvents3_ExclusiveROIEventHandler ExclusiveROI;
    }
}
