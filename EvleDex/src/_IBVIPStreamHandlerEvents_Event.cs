/*
 * The same sixteen events as _IBVIPStreamEvents_Event, each name ending in 2 and raised from
 * _IBVIPStreamHandlerEvents. In each delegate of this set shown here, a uint TransactionID comes
 * first, followed by the parameters of the matching unsuffixed event. A subscriber therefore
 * receives that number with every call.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IBVIPStreamHandlerEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IBVIPStreamHandlerEvents), typeof(_IBVIPStreamHandlerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBVIPStreamHandlerEvents_Event {

        event _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2EventHandler StreamConnectionStateChanged2;
        event _IBVIPStreamHandlerEvents_SessionIdChanged2EventHandler SessionIdChanged2;
        event _IBVIPStreamHandlerEvents_PlaybackTimeChanged2EventHandler PlaybackTimeChanged2;
        event _IBVIPStreamHandlerEvents_StreamRecordingStopped2EventHandler StreamRecordingStopped2;
        event _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2EventHandler StreamRecordingProgressChanged2;
        /// <summary>
        /// The handler gets TransactionID and then Filename, a string marshaled from a BStr.
        /// </summary>
        event _IBVIPStreamHandlerEvents_NewMediaFileCreated2EventHandler NewMediaFileCreated2;
        event _IBVIPStreamHandlerEvents_SliceEndReached2EventHandler SliceEndReached2;
        event _IBVIPStreamHandlerEvents_SearchResultAvailable2EventHandler SearchResultAvailable2;
        event _IBVIPStreamHandlerEvents_SearchProgressChanged2EventHandler SearchProgressChanged2;
        event _IBVIPStreamHandlerEvents_VcaConfigStateChanged2EventHandler VcaConfigStateChanged2;
        event _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2EventHandler VideoFrameSEITimeChanged2;
        event _IBVIPStreamHandlerEvents_ViewTypeChanged2EventHandler ViewTypeChanged2;
        event _IBVIPStreamHandlerEvents_FirstFrameReceived2EventHandler FirstFrameReceived2;
        event _IBVIPStreamHandlerEvents_MouseAction2EventHandler MouseAction2;
        /// <summary>
        /// The handler gets TransactionID, oneBasedCameoIndex, an int Status, and Param1 and Param2
        /// as objects marshaled from VARIANT structs.
        /// </summary>
        event _IBVIPStreamHandlerEvents_VideoStatusChanged2EventHandler VideoStatusChanged2;
        /// <summary>
        /// The handler gets TransactionID followed by Filename and actualFileName, both strings
        /// marshaled from BStr.
        /// </summary>
        event _IBVIPStreamHandlerEvents_FileNameChanged2EventHandler FileNameChanged2;
    }
}
