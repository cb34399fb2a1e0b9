namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IVideoOutputEvents2 as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IVideoOutputEvents2), typeof(_IVideoOutputEvents2_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVideoOutputEvents2_Event {

        event _IVideoOutputEvents2_DisplayConfigurationChangedEventHandler DisplayConfigurationChanged;
    }
}
