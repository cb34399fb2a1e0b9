namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IDeviceConnectorEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IDeviceConnectorEvents), typeof(_IDeviceConnectorEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IDeviceConnectorEvents_Event {

        event _IDeviceConnectorEvents_ConnectResultEventHandler ConnectResult;
    }
}
