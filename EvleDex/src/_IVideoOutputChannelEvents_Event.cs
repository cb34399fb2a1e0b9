namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IVideoOutputChannelEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IVideoOutputChannelEvents), typeof(_IVideoOutputChannelEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IVideoOutputChannelEvents_Event {

        event _IVideoOutputChannelEvents_ConnectionEventHandler Connection;
        event _IVideoOutputChannelEvents_DisconnectionEventHandler Disconnection;
    }
}
