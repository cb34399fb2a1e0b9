namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IVcaConfigEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IVcaConfigEvents), typeof(_IVcaConfigEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVcaConfigEvents_Event {

        event _IVcaConfigEvents_StateChangedEventHandler StateChanged;
    }
}
