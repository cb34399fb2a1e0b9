namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IVideoInputStateEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IVideoInputStateEvents), typeof(_IVideoInputStateEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVideoInputStateEvents_Event {

        event _IVideoInputStateEvents_VideoInputStateChangedEventHandler VideoInputStateChanged;
    }
}
