/*
 * Declares a COM interface that shares CameraController's Guid, so `new` creates
 * BVIPCameraControllerClass instead.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("86951CD1-27E3-4AF9-8907-9B1B90EA36AC")]
    [CoClass(typeof(BVIPCameraControllerClass))]
    public interface BVIPCameraController : ICameraController
    {
    }
}
