namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenLiveStreamEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenLiveStreamEvents), typeof(_IOpenLiveStreamEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenLiveStreamEvents_Event {

        event _IOpenLiveStreamEvents_NewItemsArrivedEventHandler NewItemsArrived;
    }
}
