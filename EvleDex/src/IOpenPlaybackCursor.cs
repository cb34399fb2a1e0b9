using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Interface to navigate within the available media items
    /// </summary>
    [ComImport,
    Guid("C68FE63F-FDF3-4813-8C7A-52EC9A80CEEC"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenPlaybackCursor
    {
        /// <summary>
        /// Returns timestamp of the oldest MediaItem in the whole database 
        /// </summary>
        /// <param name="pTimestamp">Time in 100ns units</param>
        void GetFirstTimeStamp(out DateTime pTimestamp);

        /// <summary>
        /// Returns timestamp of the newest MediaItem in the whole database
        /// </summary>
        /// <param name="pTimestamp">Time in 100ns units</param>
        void GetLastTimeStamp(out DateTime pTimestamp);

        /// <summary>
        /// A call to this function moves to the media element one video frame prior
        /// to the media element requested by the last call to MoveTo() or to the item
        /// detected by the last call to MovePrevious().
        ///
        /// IMPORTANT: For PlaybackCursor objects, specifying timeout values other than
        /// zero may have a detrimental effect on replay operation. For CENTRALDB
        /// containers, nonzero will cause significant performance loss. 
        /// </summary>
        /// <param name="ppItems">The container of items which were acquired</param>
        /// <param name="Timeout">Accepted for future use only.</param>
        void MovePrevious([MarshalAs(UnmanagedType.Interface)]out IOpenMediaItems ppItems, Int32 Timeout);

        /// <summary>
        /// A call to this function moves to the media element with the timestamp closest (exceeding
        /// tolerance) to the value specified by the Timestamp parameter.
        ///
        /// This function should normally be immediately followed by a
        /// MoveNext() to retrieve the media element move to.
        ///
        /// IMPORTANT: For PlaybackCursor objects, specifying timeout values other than
        /// zero may have a detrimental effect on replay operation. For CENTRALDB
        /// containers, nonzero will cause significant performance loss. 
        /// </summary>
        /// <param name="Timestamp">The requested Timestamp</param>
        /// <param name="ppItems">The container of items which were acquired</param>
        /// <param name="Timeout">Time delay in mS for calls which will return when ready. In
        /// cases where the function returns OMC_CENTRALDB_INIT, OMC_STORAGE_EMPTY or
        /// OMP_CANNOT_READ, it will return when the desired data is available or
        /// when the timeout delay has expired, whichever comes first. Values equal
        /// to 0 will cause the call to return immediately.</param>
        void MoveTo([In] DateTime Timestamp, [MarshalAs(UnmanagedType.Interface)]out IOpenMediaItems ppItems, Int32 Timeout);

        /// <summary>
        /// Move to next frame in the current video stream. O causes the call to return
        /// immediately. This function cannot be called before MoveTo has been called to move to
        /// a specific start frame.
        ///
        /// IMPORTANT: For PlaybackCursor objects, specifying timeout values other than
        /// zero may have a detrimental effect on replay operation. For CENTRALDB
        /// containers, nonzero will cause significant performance loss. 
        /// </summary>
        /// <param name="ppItems">The container of items which were acquired</param>
        /// <param name="Timeout">Time delay in mS for calls which will return when ready. In
        /// cases where the function returns OMC_CENTRALDB_INIT, OMC_STORAGE_EMPTY or
        /// OMP_CANNOT_READ, it will return when the desired data is available or
        /// when the timeout delay has expired, whichever comes first. Values equal
        /// to 0 will cause the call to return immediately.</param>
        void MoveNext([MarshalAs(UnmanagedType.Interface)]out IOpenMediaItems ppItems, Int32 Timeout);

        /// <summary>
        /// If set, only the keyitems will be indexed and returned in subsequent calls to MoveTo
        /// and MoveNext. If no key items are detected by the media source the retrieval
        /// might be very slow or may not function at all.
        /// </summary>
        /// <param name="KeyItemMode">TRUE - display all items FALSE - display only keyitems</param>
        void SetKeyItemsOnly([In] Boolean KeyItemMode);

        /// <summary>
        /// Allows to set MOVE* flags for the next retrieval operation.
        /// </summary>
        /// <param name="Flags">A combinations of IOMDBMF flags aggregated by logical 'or' or zero</param>
        void SetFlags(Int32 Flags);


        /// <summary>
        /// Returns the maximum distance in between two keyitems configured for the recorder
        /// </summary>
        Int32 GetMaxKeyItemDistance();

        /// <summary>
        /// Returns the maximum distance allowed in between two consecutive state items.
        /// If the distance between two consectuive timestamps is higher than the returned
        /// value, this indicates a discontinuity.
        /// </summary>
        Int32 GetMaxItemTimeDistance();
    }
}
