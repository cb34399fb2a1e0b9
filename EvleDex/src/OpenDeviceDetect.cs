/*
 * One reference to it reaches IOpenDeviceDetect methods and _IOpenDeviceDetectEvents_Event events
 * alike.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("C694E726-D98F-4F6E-9237-68AE391FDB9A")]
    [CoClass(typeof(OpenDeviceDetectClass))]
    public interface OpenDeviceDetect : IOpenDeviceDetect, _IOpenDeviceDetectEvents_Event
    {
    }
}
