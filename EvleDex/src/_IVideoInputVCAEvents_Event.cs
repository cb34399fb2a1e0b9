namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IVideoInputVCAEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IVideoInputVCAEvents), typeof(_IVideoInputVCAEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVideoInputVCAEvents_Event {

        event _IVideoInputVCAEvents_MotionDetectorsStateChangedEventHandler MotionDetectorsStateChanged;
    }
}
