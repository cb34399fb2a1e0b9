/*
 * Declares a COM interface that `new` turns into BVIPStreamerOpenVDPCoreClass, exposing
 * IBVIPStreamerOpenVDPCore only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("C5E51F24-6DA5-4408-845D-D417A8E89B4C")]
    [CoClass(typeof(BVIPStreamerOpenVDPCoreClass))]
    public interface BVIPStreamerOpenVDPCore : IBVIPStreamerOpenVDPCore
    {
    }
}
