namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IPFObjectEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IPFObjectEvents), typeof(_IPFObjectEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IPFObjectEvents_Event {

        event _IPFObjectEvents_WelcomeEventHandler Welcome;
    }
}
