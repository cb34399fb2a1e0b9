namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IVideoInputEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IVideoInputEvents), typeof(_IVideoInputEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVideoInputEvents_Event {

        event _IVideoInputEvents_SignalStateChangedEventHandler SignalStateChanged;
    }
}
