using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Manages multiple replay streams delivered over one interleaved connection
    /// </summary>
    [ComImport,
    Guid("5C801462-9684-41E5-82CB-6E02D41F1E19"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenInterleavedReplayStream
    {
        /// <summary>
        /// Initializes the object with its stream controller and playback controller
        /// </summary>
        /// <param name="pStreamController">Replay stream controller</param>
        /// <param name="pPlaybackController">Playback controller</param>
        void Init([In, MarshalAs(UnmanagedType.Interface)] IOpenReplayStreamController pStreamController, [In, MarshalAs(UnmanagedType.Interface)] IPlaybackController pPlaybackController);

        /// <summary>
        /// Releases the resources acquired by Init
        /// </summary>
        void UnInit();

        /// <summary>
        /// Creates a replay stream
        /// </summary>
        /// <param name="LogicalType">Logical stream type</param>
        /// <param name="StreamURL">Stream URL</param>
        /// <param name="SourceID">Source identifier</param>
        /// <param name="pStreamId">Identifier of the created stream</param>
        void CreateReplayStream([In] Guid LogicalType, [In, MarshalAs(UnmanagedType.BStr)] String StreamURL, [In, MarshalAs(UnmanagedType.BStr)] String SourceID, out UInt32 pStreamId);

        /// <summary>
        /// Retrieves a replay stream by its identifier
        /// </summary>
        /// <param name="StreamId">Stream identifier</param>
        /// <param name="ppStream">Replay stream</param>
        void GetReplayStream([In] UInt32 StreamId, [MarshalAs(UnmanagedType.Interface)] out IOpenReplayStream ppStream);

        /// <summary>
        /// Retrieves the item receiver of a replay stream
        /// </summary>
        /// <param name="StreamId">Stream identifier</param>
        /// <param name="ppReceiver">Stream item receiver</param>
        void GetStreamItemReceiver([In] UInt32 StreamId, [MarshalAs(UnmanagedType.Interface)] out IOpenStreamItemReceiver ppReceiver);
    }
}
