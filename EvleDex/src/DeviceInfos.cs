/*
 * Declares a COM interface that `new` turns into DeviceInfosClass, exposing IDeviceInfos only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("A0A1533D-07B5-4541-B741-BEA6E1A92804")]
    [CoClass(typeof(DeviceInfosClass))]
    public interface DeviceInfos : IDeviceInfos
    {
    }
}
