using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Replay Playback Control Interface2 (private)
    /// </summary>
    [ComImport,
    Guid("02F5183C-CBDA-4002-BA24-58AAC7FBF2DB"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenFilterWrapperInt2
    {

        /// <summary>
        /// Retrieves the playback cursor for a replay stream. The cursor allows to navigate within the stream.
        /// !!! No MediaItem function may be called from this cursor-object !!!
        /// </summary>
        /// <param name="ppPlaybackCursor">Pointer to playback cursor interface</param>
        void GetPlaybackCursor([MarshalAs(UnmanagedType.IUnknown)]out object ppPlaybackCursor);


        /// <summary>
        /// Retrieves the open stream manager for a replay stream, allows to query stream parameters.
        /// </summary>
        /// <param name="ppOpenStreamManager">Pointer to stream management interface</param>
        void GetOpenStreamManager([MarshalAs(UnmanagedType.IUnknown)]out object ppOpenStreamManager);

    }
}
