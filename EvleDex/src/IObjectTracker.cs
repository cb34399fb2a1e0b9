using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("E9E11EA5-CEBB-5062-90F2-3DD47C08CB59")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IObjectTracker
    {
        [DispId(1)]
        IObject TrackedObject { get; set; }

        [DispId(2)]
        bool SignalingMode { get; set; }

        [DispId(3)]
        ObjectTrackerModeEnum TrackMode { get; set; }

        [DispId(4)]
        bool IsSupported { get; }
    }
}
