namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _ITranscoderSessionsEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_ITranscoderSessionsEvents), typeof(_ITranscoderSessionsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ITranscoderSessionsEvents_Event {

        event _ITranscoderSessionsEvents_AvailabilityChangedEventHandler AvailabilityChanged;
    }
}
