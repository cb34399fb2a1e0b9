namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IDataStreamEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IDataStreamEvents), typeof(_IDataStreamEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IDataStreamEvents_Event {

        event _IDataStreamEvents_DisconnectedEventHandler Disconnected;
        event _IDataStreamEvents_VolumeChangedEventHandler VolumeChanged;
        event _IDataStreamEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
    }
}
