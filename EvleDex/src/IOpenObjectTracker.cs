using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// A component may track objects for source parameters. Allows to resolve an object-type+instance-pair to a pointer.
    /// Implemented primarily in replay stream manager
    /// </summary>
    [ComImport,
    Guid("0093291C-D08B-4752-BAC1-8DFEE2E7CF97"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IOpenObjectTracker
    {
        [DispId(0x60010000)]
        ObjectTrackerModeEnum TrackMode { get; set; }

        [DispId(0x60010002)]
        bool IsSupported { get; }

        /// <summary>
        /// pObjectId is the first byte of an identifier that is Length bytes long. Passing an array
        /// element by ref hands its address to native code, so Length must not exceed the remaining
        /// array length.
        /// </summary>
        void TrackObject([In]ref sbyte pObjectId, [In]Int32 Length);

        [DispId(0x60010004)]
        OpenObjectTrackerStatusEnum TrackStatus { get; }

        /// <summary>
        /// This takes the same identifier layout as TrackObject.
        /// </summary>
        Int32 GetTrackedObject([In]ref sbyte pObjectId, [In]Int32 Length);
    }
}
