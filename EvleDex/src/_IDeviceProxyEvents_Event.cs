namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IDeviceProxyEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IDeviceProxyEvents), typeof(_IDeviceProxyEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IDeviceProxyEvents_Event {

        event _IDeviceProxyEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
        event _IDeviceProxyEvents_DeviceEventReceivedEventHandler DeviceEventReceived;
        event _IDeviceProxyEvents_ConfigurationChangedEventHandler ConfigurationChanged;
        event _IDeviceProxyEvents_AlarmStateChangedEventHandler AlarmStateChanged;
    }
}
