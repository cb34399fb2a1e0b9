/*
 * Declares a COM interface that `new` turns into BVIPDeviceReplayMediaSessionClass, combining its
 * replay-session members with the _IBVIPStreamEvents_Event events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("99A2A29C-84CA-40DB-B5D2-A128B09B232E")]
    [CoClass(typeof(BVIPDeviceReplayMediaSessionClass))]
    public interface BVIPDeviceReplayMediaSession : IBVIPDeviceReplayMediaSession, _IBVIPStreamEvents_Event
    {
    }
}
