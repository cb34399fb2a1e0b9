/*
 * Receives COM events for _IBVIPStreamEvents and hands each one to a .NET delegate. Every
 * interface method checks its matching delegate field and, when the field is set, invokes it with
 * the arguments unchanged; otherwise it returns doing nothing. The owner subscribes by filling the
 * public delegate fields. It stores in m_dwCookie the cookie returned when this object is advised
 * on a connection point, which Unadvise later needs to detach it. A new instance starts with every
 * delegate null, so it ignores every event until a field is set.
 */
using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// With ClassInterfaceType.None, COM reaches the object only through the event interface it
    /// implements, not through a generated class interface; FHidden marks the type as hidden in
    /// type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IBVIPStreamEvents_SinkHelper : _IBVIPStreamEvents
    {
        /// <summary>
        /// Each field serves the interface method with the same event name. A combined delegate
        /// calls each of its subscribers in order, and null means the event is dropped.
        /// </summary>
        public _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler m_StreamConnectionStateChangedDelegate;
        public _IBVIPStreamEvents_SessionIdChangedEventHandler m_SessionIdChangedDelegate;
        public _IBVIPStreamEvents_PlaybackTimeChangedEventHandler m_PlaybackTimeChangedDelegate;
        public _IBVIPStreamEvents_StreamRecordingStoppedEventHandler m_StreamRecordingStoppedDelegate;
        public _IBVIPStreamEvents_StreamRecordingProgressChangedEventHandler m_StreamRecordingProgressChangedDelegate;
        public _IBVIPStreamEvents_NewMediaFileCreatedEventHandler m_NewMediaFileCreatedDelegate;
        public _IBVIPStreamEvents_SliceEndReachedEventHandler m_SliceEndReachedDelegate;
        public _IBVIPStreamEvents_SearchResultAvailableEventHandler m_SearchResultAvailableDelegate;
        public _IBVIPStreamEvents_SearchProgressChangedEventHandler m_SearchProgressChangedDelegate;
        public _IBVIPStreamEvents_VcaConfigStateChangedEventHandler m_VcaConfigStateChangedDelegate;
        public _IBVIPStreamEvents_VideoFrameSEITimeChangedEventHandler m_VideoFrameSEITimeChangedDelegate;
        public _IBVIPStreamEvents_ViewTypeChangedEventHandler m_ViewTypeChangedDelegate;
        public _IBVIPStreamEvents_FirstFrameReceivedEventHandler m_FirstFrameReceivedDelegate;
        public _IBVIPStreamEvents_MouseActionEventHandler m_MouseActionDelegate;
        public _IBVIPStreamEvents_VideoStatusChangedEventHandler m_VideoStatusChangedDelegate;
        public _IBVIPStreamEvents_FileNameChangedEventHandler m_FileNameChangedDelegate;
        /// <summary>
        /// Holds the advise cookie for this particular sink, so that several helpers on one
        /// connection point can each be detached on their own.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The null check comes first because invoking a null delegate throws
        /// NullReferenceException back to the caller raising the event.
        /// </summary>
        public void StreamConnectionStateChanged(uint A_1)
        {
            if (this.m_StreamConnectionStateChangedDelegate == null)
                return;
            this.m_StreamConnectionStateChangedDelegate(A_1);
        }

        public void SessionIdChanged(uint A_1)
        {
            if (this.m_SessionIdChangedDelegate == null)
                return;
            this.m_SessionIdChangedDelegate(A_1);
        }

        /// <summary>
        /// The DateTime and int are forwarded exactly as interop delivered them; no conversion or
        /// time-zone handling happens here.
        /// </summary>
        public void PlaybackTimeChanged(DateTime A_1, int A_2)
        {
            if (this.m_PlaybackTimeChangedDelegate == null)
                return;
            this.m_PlaybackTimeChangedDelegate(A_1, A_2);
        }

        public void StreamRecordingStopped(uint A_1)
        {
            if (this.m_StreamRecordingStoppedDelegate == null)
                return;
            this.m_StreamRecordingStoppedDelegate(A_1);
        }

        public void StreamRecordingProgressChanged(uint A_1, uint A_2)
        {
            if (this.m_StreamRecordingProgressChangedDelegate == null)
                return;
            this.m_StreamRecordingProgressChangedDelegate(A_1, A_2);
        }

        /// <summary>
        /// The string, including a null one, goes to the handler untouched.
        /// </summary>
        public void NewMediaFileCreated(string A_1)
        {
            if (this.m_NewMediaFileCreatedDelegate == null)
                return;
            this.m_NewMediaFileCreatedDelegate(A_1);
        }

        public void SliceEndReached(uint A_1, uint A_2)
        {
            if (this.m_SliceEndReachedDelegate == null)
                return;
            this.m_SliceEndReachedDelegate(A_1, A_2);
        }

        /// <summary>
        /// All four values pass through in their original order; the helper gives none of them any
        /// meaning, so handlers must read them by position.
        /// </summary>
        public void SearchResultAvailable(uint A_1, uint A_2, int A_3, uint A_4)
        {
            if (this.m_SearchResultAvailableDelegate == null)
                return;
            this.m_SearchResultAvailableDelegate(A_1, A_2, A_3, A_4);
        }

        public void SearchProgressChanged(uint A_1)
        {
            if (this.m_SearchProgressChangedDelegate == null)
                return;
            this.m_SearchProgressChangedDelegate(A_1);
        }

        public void VcaConfigStateChanged(uint A_1)
        {
            if (this.m_VcaConfigStateChangedDelegate == null)
                return;
            this.m_VcaConfigStateChangedDelegate(A_1);
        }

        public void VideoFrameSEITimeChanged(uint A_1, uint A_2)
        {
            if (this.m_VideoFrameSEITimeChangedDelegate == null)
                return;
            this.m_VideoFrameSEITimeChangedDelegate(A_1, A_2);
        }

        public void ViewTypeChanged(uint A_1)
        {
            if (this.m_ViewTypeChangedDelegate == null)
                return;
            this.m_ViewTypeChangedDelegate(A_1);
        }

        public void FirstFrameReceived(uint A_1)
        {
            if (this.m_FirstFrameReceivedDelegate == null)
                return;
            this.m_FirstFrameReceivedDelegate(A_1);
        }

        /// <summary>
        /// As with the other multi-argument events, the order of the arguments is preserved and
        /// nothing is checked or range-limited.
        /// </summary>
        public void MouseAction(uint A_1, int A_2, int A_3, int A_4)
        {
            if (this.m_MouseActionDelegate == null)
                return;
            this.m_MouseActionDelegate(A_1, A_2, A_3, A_4);
        }

        /// <summary>
        /// The two object arguments are handed on as the same references the interop layer
        /// produced, without inspection or copying.
        /// </summary>
        public void VideoStatusChanged(uint A_1, int A_2, object A_3, object A_4)
        {
            if (this.m_VideoStatusChangedDelegate == null)
                return;
            this.m_VideoStatusChangedDelegate(A_1, A_2, A_3, A_4);
        }

        /// <summary>
        /// Both strings are forwarded in order; neither is checked for null or empty.
        /// </summary>
        public void FileNameChanged(string A_1, string A_2)
        {
            if (this.m_FileNameChangedDelegate == null)
                return;
            this.m_FileNameChangedDelegate(A_1, A_2);
        }

        /// <summary>
        /// Being internal, the constructor lets only code in this assembly create sinks, while COM
        /// still calls the public event methods.
        /// </summary>
        internal _IBVIPStreamEvents_SinkHelper()
        {
            // These assignments repeat the runtime's default field values: the cookie stays 0
            // until an advise result is stored, and no handler is attached.
            this.m_dwCookie = 0;
            this.m_StreamConnectionStateChangedDelegate = null;
            this.m_SessionIdChangedDelegate = null;
            this.m_PlaybackTimeChangedDelegate = null;
            this.m_StreamRecordingStoppedDelegate = null;
            this.m_StreamRecordingProgressChangedDelegate = null;
            this.m_NewMediaFileCreatedDelegate = null;
            this.m_SliceEndReachedDelegate = null;
            this.m_SearchResultAvailableDelegate = null;
            this.m_SearchProgressChangedDelegate = null;
            this.m_VcaConfigStateChangedDelegate = null;
            this.m_VideoFrameSEITimeChangedDelegate = null;
            this.m_ViewTypeChangedDelegate = null;
            this.m_FirstFrameReceivedDelegate = null;
            this.m_MouseActionDelegate = null;
            this.m_VideoStatusChangedDelegate = null;
            this.m_FileNameChangedDelegate = null;
        }
    }
}
