using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Its Guid is that of IDeviceConnector, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("229EBCAA-DA80-5A48-8F82-23661D876B0A")]
    [CoClass(typeof(DeviceConnectorClass))]
    public interface DeviceConnector : IDeviceConnector, _IDeviceConnectorEvents_Event
    {
    }
}
