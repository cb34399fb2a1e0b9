/*
 * Sixteen callbacks of the _IBVIPStreamEvents dispatch source, exposed as events that .NET code
 * can subscribe to. Each event's delegate type sets the parameters that the COM call's arguments
 * are marshaled into; for example, BStr arguments arrive as string.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IBVIPStreamEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IBVIPStreamEvents), typeof(_IBVIPStreamEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBVIPStreamEvents_Event {

        event _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler StreamConnectionStateChanged;
        event _IBVIPStreamEvents_SessionIdChangedEventHandler SessionIdChanged;
        event _IBVIPStreamEvents_PlaybackTimeChangedEventHandler PlaybackTimeChanged;
        event _IBVIPStreamEvents_StreamRecordingStoppedEventHandler StreamRecordingStopped;
        event _IBVIPStreamEvents_StreamRecordingProgressChangedEventHandler StreamRecordingProgressChanged;
        /// <summary>
        /// The handler gets one string, Filename, marshaled from a BStr.
        /// </summary>
        event _IBVIPStreamEvents_NewMediaFileCreatedEventHandler NewMediaFileCreated;
        event _IBVIPStreamEvents_SliceEndReachedEventHandler SliceEndReached;
        event _IBVIPStreamEvents_SearchResultAvailableEventHandler SearchResultAvailable;
        event _IBVIPStreamEvents_SearchProgressChangedEventHandler SearchProgressChanged;
        event _IBVIPStreamEvents_VcaConfigStateChangedEventHandler VcaConfigStateChanged;
        event _IBVIPStreamEvents_VideoFrameSEITimeChangedEventHandler VideoFrameSEITimeChanged;
        event _IBVIPStreamEvents_ViewTypeChangedEventHandler ViewTypeChanged;
        event _IBVIPStreamEvents_FirstFrameReceivedEventHandler FirstFrameReceived;
        event _IBVIPStreamEvents_MouseActionEventHandler MouseAction;
        /// <summary>
        /// The handler gets a uint oneBasedCameoIndex, an int Status, and Param1 and Param2 as
        /// objects marshaled from VARIANT structs.
        /// </summary>
        event _IBVIPStreamEvents_VideoStatusChangedEventHandler VideoStatusChanged;
        /// <summary>
        /// The handler gets two strings, Filename and actualFileName, both marshaled from BStr.
        /// </summary>
        event _IBVIPStreamEvents_FileNameChangedEventHandler FileNameChanged;
    }
}
