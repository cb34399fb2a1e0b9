namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenDatastreamSessionEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenDatastreamSessionEvents), typeof(_IOpenDatastreamSessionEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenDatastreamSessionEvents_Event {

        event _IOpenDatastreamSessionEvents_IdChangedEventHandler IdChanged;
    }
}
