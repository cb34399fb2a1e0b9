/*
 * Declares a COM interface that `new` turns into BVIPDeviceProxyDependantClass, exposing
 * IBVIPDeviceProxyDependant only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("339F93F7-7EA5-4050-B5EB-9BC0806E2AC3")]
    [CoClass(typeof(BVIPDeviceProxyDependantClass))]
    public interface BVIPDeviceProxyDependant : IBVIPDeviceProxyDependant
    {
    }
}
