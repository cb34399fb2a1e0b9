/*
 * Declares a COM interface that `new` turns into DeviceFinderClass, joining IDeviceFinder2 with
 * its event interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("FA4829B4-9245-4CF3-9F76-3945A7357C97")]
    [CoClass(typeof(DeviceFinderClass))]
    public interface DeviceFinder : IDeviceFinder2, _IDeviceFinderEvents_Event
    {
    }
}
