namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenAsyncDataStreamEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenAsyncDataStreamEvents), typeof(_IOpenAsyncDataStreamEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenAsyncDataStreamEvents_Event {

        event _IOpenAsyncDataStreamEvents_DataStreamAvailableEventHandler DataStreamAvailable;
    }
}
