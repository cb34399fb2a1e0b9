/*
 * Declares a COM interface that `new` turns into BVIPOpenVDPCoreClass, exposing IBVIPOpenVDPCore
 * only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("BD52DFBF-695A-46A0-9445-01BBFCADFCF5")]
    [CoClass(typeof(BVIPOpenVDPCoreClass))]
    public interface BVIPOpenVDPCore : IBVIPOpenVDPCore
    {
    }
}
