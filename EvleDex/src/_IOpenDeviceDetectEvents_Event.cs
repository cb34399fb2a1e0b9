namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenDeviceDetectEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenDeviceDetectEvents), typeof(_IOpenDeviceDetectEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenDeviceDetectEvents_Event {

        event _IOpenDeviceDetectEvents_DeviceDetectedEventHandler DeviceDetected;
        event _IOpenDeviceDetectEvents_DeviceRemovedEventHandler DeviceRemoved;
        event _IOpenDeviceDetectEvents_DeviceDetected2EventHandler DeviceDetected2;
    }
}
