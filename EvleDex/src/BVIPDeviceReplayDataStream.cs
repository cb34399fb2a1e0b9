/*
 * Declares a COM interface that `new` turns into BVIPDeviceReplayDataStreamClass, exposing
 * IBVIPDeviceReplayDataStream only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("5D21135F-0C48-4856-9309-D262A689430C")]
    [CoClass(typeof(BVIPDeviceReplayDataStreamClass))]
    public interface BVIPDeviceReplayDataStream : IBVIPDeviceReplayDataStream
    {
    }
}
