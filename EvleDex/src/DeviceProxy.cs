/*
 * Declares a COM interface that `new` turns into DeviceProxyClass, joining IDeviceProxy with its
 * event interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("7B9C437E-8F37-4FBC-AF28-6C11ADA9099D")]
    [CoClass(typeof(DeviceProxyClass))]
    public interface DeviceProxy : IDeviceProxy, _IDeviceProxyEvents_Event
    {
    }
}
