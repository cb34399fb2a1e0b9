namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IDeviceFinderEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IDeviceFinderEvents), typeof(_IDeviceFinderEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IDeviceFinderEvents_Event {

        event _IDeviceFinderEvents_DeviceDetectedEventHandler DeviceDetected;
        event _IDeviceFinderEvents_DeviceRemovedEventHandler DeviceRemoved;
    }
}
