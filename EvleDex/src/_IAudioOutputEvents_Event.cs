namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IAudioOutputEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IAudioOutputEvents), typeof(_IAudioOutputEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IAudioOutputEvents_Event {

        event _IAudioOutputEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
    }
}
