namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IVideoOutputEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IVideoOutputEvents), typeof(_IVideoOutputEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVideoOutputEvents_Event {

        event _IVideoOutputEvents_NameUpdatedEventHandler NameUpdated;
    }
}
