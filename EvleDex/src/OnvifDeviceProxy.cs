using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No OnvifDeviceProxyClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of IOnvifDeviceProxy, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("E0E648F0-2C9D-5B8B-ADFF-733FEB4E2390")]
    public interface OnvifDeviceProxy : IOnvifDeviceProxy, _IRawEvents_Event
    {
    }
}
