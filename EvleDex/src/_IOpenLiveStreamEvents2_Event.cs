namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenLiveStreamEvents2 as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenLiveStreamEvents2), typeof(_IOpenLiveStreamEvents2_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenLiveStreamEvents2_Event {

        event _IOpenLiveStreamEvents2_NewStreamItemsArrivedEventHandler NewStreamItemsArrived;
    }
}
