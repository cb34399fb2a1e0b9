/*
 * Forwards the stream callbacks of the _IBVIPStreamEvents interface to an AxBVIPStream. Each
 * callback packs its arguments into the matching _IBVIPStreamEvents_...Event object and passes it
 * to the parent's RaiseOn... method, with the parent itself as sender. The only state is the
 * parent reference set once in the constructor, and every callback reads it, so the object must
 * hold a non-null parent before any callback arrives. Nothing is filtered, converted or reordered,
 * so argument values reach the parent exactly as received.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;
using EvleDex;

namespace AxEvleDex
{
    /// <summary>
    /// With ClassInterfaceType.None, COM generates no class interface, so COM clients can reach
    /// this class only through the interfaces it implements, here _IBVIPStreamEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxBVIPStreamEventMulticaster :
        _IBVIPStreamEvents
    {
        /// <summary>
        /// Target of every forwarded callback; it is also passed as sender, so handlers see the
        /// AxBVIPStream rather than this multicaster.
        /// </summary>
        private AxBVIPStream parent;
        /// <summary>
        /// There is no null check here; with a null parent, each callback throws
        /// NullReferenceException when it dereferences parent.
        /// </summary>
        public AxBVIPStreamEventMulticaster(AxBVIPStream parent)
        {
            this.parent = parent;
        }
     
        /// <summary>
        /// Every callback is virtual, so a subclass can override one to run code before the
        /// parent's RaiseOn... call, or to skip that call.
        /// </summary>
        public virtual void StreamConnectionStateChanged(uint connectionState)
        {
            _IBVIPStreamEvents_StreamConnectionStateChangedEvent e = new _IBVIPStreamEvents_StreamConnectionStateChangedEvent(connectionState);
            parent.RaiseOnStreamConnectionStateChanged(parent, e);
          
        }
        
        public virtual void SessionIdChanged(uint sessionID)
        {
            _IBVIPStreamEvents_SessionIdChangedEvent e = new _IBVIPStreamEvents_SessionIdChangedEvent(sessionID);
            parent.RaiseOnSessionIdChanged(parent, e);
          
        }
        
        /// <summary>
        /// localTimeOffsetS travels beside playbackTime in the event object; no offset is applied
        /// to the time here.
        /// </summary>
        public virtual void PlaybackTimeChanged(DateTime playbackTime, int localTimeOffsetS)
        {
            _IBVIPStreamEvents_PlaybackTimeChangedEvent e = new _IBVIPStreamEvents_PlaybackTimeChangedEvent(playbackTime, localTimeOffsetS);
            parent.RaiseOnPlaybackTimeChanged(parent, e);
          
        }
        
        public virtual void StreamRecordingStopped(uint reason)
        {
            _IBVIPStreamEvents_StreamRecordingStoppedEvent e = new _IBVIPStreamEvents_StreamRecordingStoppedEvent(reason);
            parent.RaiseOnStreamRecordingStopped(parent, e);
          
        }
        
        /// <summary>
        /// Both counters are passed as received, and this method keeps no running total between
        /// calls.
        /// </summary>
        public virtual void StreamRecordingProgressChanged(uint kBytesWritten, uint errorCount)
        {
            _IBVIPStreamEvents_StreamRecordingProgressChangedEvent e = new _IBVIPStreamEvents_StreamRecordingProgressChangedEvent(kBytesWritten, errorCount);
            parent.RaiseOnStreamRecordingProgressChanged(parent, e);
          
        }
        
        public virtual void NewMediaFileCreated(string filename)
        {
            _IBVIPStreamEvents_NewMediaFileCreatedEvent e = new _IBVIPStreamEvents_NewMediaFileCreatedEvent(filename);
            parent.RaiseOnNewMediaFileCreated(parent, e);
          
        }
        
        public virtual void SliceEndReached(uint localSliceStartTimeS, uint localSliceEndTimeS)
        {
            _IBVIPStreamEvents_SliceEndReachedEvent e = new _IBVIPStreamEvents_SliceEndReachedEvent(localSliceStartTimeS, localSliceEndTimeS);
            parent.RaiseOnSliceEndReached(parent, e);
          
        }
        
        /// <summary>
        /// The four values go into one event object in the order they arrive, with no check that
        /// the start time is before the end time.
        /// </summary>
        public virtual void SearchResultAvailable(uint localStartTimeS, uint localEndTimeS, int localTimeOffsetS, uint eventTypes)
        {
            _IBVIPStreamEvents_SearchResultAvailableEvent e = new _IBVIPStreamEvents_SearchResultAvailableEvent(localStartTimeS, localEndTimeS, localTimeOffsetS, eventTypes);
            parent.RaiseOnSearchResultAvailable(parent, e);
          
        }
        
        public virtual void SearchProgressChanged(uint progress)
        {
            _IBVIPStreamEvents_SearchProgressChangedEvent e = new _IBVIPStreamEvents_SearchProgressChangedEvent(progress);
            parent.RaiseOnSearchProgressChanged(parent, e);
          
        }
        
        public virtual void VcaConfigStateChanged(uint vcaConfigState)
        {
            _IBVIPStreamEvents_VcaConfigStateChangedEvent e = new _IBVIPStreamEvents_VcaConfigStateChangedEvent(vcaConfigState);
            parent.RaiseOnVcaConfigStateChanged(parent, e);
          
        }
        
        public virtual void VideoFrameSEITimeChanged(uint localTimeS, uint localTimeMs)
        {
            _IBVIPStreamEvents_VideoFrameSEITimeChangedEvent e = new _IBVIPStreamEvents_VideoFrameSEITimeChangedEvent(localTimeS, localTimeMs);
            parent.RaiseOnVideoFrameSEITimeChanged(parent, e);
          
        }
        
        public virtual void ViewTypeChanged(uint viewType)
        {
            _IBVIPStreamEvents_ViewTypeChangedEvent e = new _IBVIPStreamEvents_ViewTypeChangedEvent(viewType);
            parent.RaiseOnViewTypeChanged(parent, e);
          
        }
        
        /// <summary>
        /// oneBasedCameoIndex is forwarded unchanged; it is not converted to a zero-based index.
        /// </summary>
        public virtual void FirstFrameReceived(uint oneBasedCameoIndex)
        {
            _IBVIPStreamEvents_FirstFrameReceivedEvent e = new _IBVIPStreamEvents_FirstFrameReceivedEvent(oneBasedCameoIndex);
            parent.RaiseOnFirstFrameReceived(parent, e);
          
        }
        
        /// <summary>
        /// evt, wParam and lParam are forwarded as raw integers; none of them is decoded here.
        /// </summary>
        public virtual void MouseAction(uint oneBasedCameoIndex, int evt, int wParam, int lParam)
        {
            _IBVIPStreamEvents_MouseActionEvent e = new _IBVIPStreamEvents_MouseActionEvent(oneBasedCameoIndex, evt, wParam, lParam);
            parent.RaiseOnMouseAction(parent, e);
          
        }
        
        /// <summary>
        /// param1 and param2 are typed object and are passed on without inspection or casting.
        /// </summary>
        public virtual void VideoStatusChanged(uint oneBasedCameoIndex, int status, object param1, object param2)
        {
            _IBVIPStreamEvents_VideoStatusChangedEvent e = new _IBVIPStreamEvents_VideoStatusChangedEvent(oneBasedCameoIndex, status, param1, param2);
            parent.RaiseOnVideoStatusChanged(parent, e);
          
        }
        
        /// <summary>
        /// Both names are forwarded even when they are equal or null.
        /// </summary>
        public virtual void FileNameChanged(string filename, string actualFileName)
        {
            _IBVIPStreamEvents_FileNameChangedEvent e = new _IBVIPStreamEvents_FileNameChangedEvent(filename, actualFileName);
            parent.RaiseOnFileNameChanged(parent, e);
          
        }
    }
}
