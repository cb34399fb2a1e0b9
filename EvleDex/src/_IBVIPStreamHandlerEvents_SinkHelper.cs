/*
 * Implements the _IBVIPStreamHandlerEvents interface by relaying each incoming event call to a
 * matching public delegate field. Each of the sixteen interface methods has its own delegate
 * field, and the method passes its arguments through unchanged and in the same order. When that
 * field is null, the call does nothing. The constructor leaves every delegate null and the cookie
 * at 0, so nothing is forwarded until delegates are assigned to the fields. Events that arrive
 * before that are silently dropped.
 */
using System;

namespace EvleDex
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so interop
    /// callers reach this object only through _IBVIPStreamHandlerEvents. FHidden marks the type as
    /// hidden in a type library.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IBVIPStreamHandlerEvents_SinkHelper : _IBVIPStreamHandlerEvents
    {
        /// <summary>
        /// Set to 0 by the constructor and never read or changed by any member of this class, so
        /// its meaning and value are up to whoever holds the instance.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// One field per event. A null field turns that event off. Assigning a delegate, including
        /// a combined multicast one, turns forwarding on for that event alone.
        /// </summary>
        public _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2EventHandler m_StreamConnectionStateChanged2Delegate;

        public _IBVIPStreamHandlerEvents_SessionIdChanged2EventHandler m_SessionIdChanged2Delegate;

        public _IBVIPStreamHandlerEvents_PlaybackTimeChanged2EventHandler m_PlaybackTimeChanged2Delegate;

        public _IBVIPStreamHandlerEvents_StreamRecordingStopped2EventHandler m_StreamRecordingStopped2Delegate;

        public _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2EventHandler m_StreamRecordingProgressChanged2Delegate;

        public _IBVIPStreamHandlerEvents_NewMediaFileCreated2EventHandler m_NewMediaFileCreated2Delegate;

        public _IBVIPStreamHandlerEvents_SliceEndReached2EventHandler m_SliceEndReached2Delegate;

        public _IBVIPStreamHandlerEvents_SearchResultAvailable2EventHandler m_SearchResultAvailable2Delegate;

        public _IBVIPStreamHandlerEvents_SearchProgressChanged2EventHandler m_SearchProgressChanged2Delegate;

        public _IBVIPStreamHandlerEvents_VcaConfigStateChanged2EventHandler m_VcaConfigStateChanged2Delegate;

        public _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2EventHandler m_VideoFrameSEITimeChanged2Delegate;

        public _IBVIPStreamHandlerEvents_ViewTypeChanged2EventHandler m_ViewTypeChanged2Delegate;

        public _IBVIPStreamHandlerEvents_FirstFrameReceived2EventHandler m_FirstFrameReceived2Delegate;

        public _IBVIPStreamHandlerEvents_MouseAction2EventHandler m_MouseAction2Delegate;

        public _IBVIPStreamHandlerEvents_VideoStatusChanged2EventHandler m_VideoStatusChanged2Delegate;

        public _IBVIPStreamHandlerEvents_FileNameChanged2EventHandler m_FileNameChanged2Delegate;

        /// <summary>
        /// Every method below follows this same shape. It checks its own field and, if it is
        /// non-null, invokes it with the received arguments. The methods return void, so nothing
        /// produced by the handler goes back to the caller.
        /// </summary>
        public void StreamConnectionStateChanged2(uint A_1, uint A_2)
        {
            if (m_StreamConnectionStateChanged2Delegate != null)
            {
                m_StreamConnectionStateChanged2Delegate(A_1, A_2);
            }
        }

        public void SessionIdChanged2(uint A_1, uint A_2)
        {
            if (m_SessionIdChanged2Delegate != null)
            {
                m_SessionIdChanged2Delegate(A_1, A_2);
            }
        }

        /// <summary>
        /// The DateTime is handed on exactly as it was received, with no conversion or time-zone
        /// adjustment in this class.
        /// </summary>
        public void PlaybackTimeChanged2(uint A_1, DateTime A_2, int A_3)
        {
            if (m_PlaybackTimeChanged2Delegate != null)
            {
                m_PlaybackTimeChanged2Delegate(A_1, A_2, A_3);
            }
        }

        public void StreamRecordingStopped2(uint A_1, uint A_2)
        {
            if (m_StreamRecordingStopped2Delegate != null)
            {
                m_StreamRecordingStopped2Delegate(A_1, A_2);
            }
        }

        public void StreamRecordingProgressChanged2(uint A_1, uint A_2, uint A_3)
        {
            if (m_StreamRecordingProgressChanged2Delegate != null)
            {
                m_StreamRecordingProgressChanged2Delegate(A_1, A_2, A_3);
            }
        }

        /// <summary>
        /// The string is passed through as is, so a null or empty value reaches the handler without
        /// any check.
        /// </summary>
        public void NewMediaFileCreated2(uint A_1, string A_2)
        {
            if (m_NewMediaFileCreated2Delegate != null)
            {
                m_NewMediaFileCreated2Delegate(A_1, A_2);
            }
        }

        public void SliceEndReached2(uint A_1, uint A_2, uint A_3)
        {
            if (m_SliceEndReached2Delegate != null)
            {
                m_SliceEndReached2Delegate(A_1, A_2, A_3);
            }
        }

        /// <summary>
        /// The five arguments mix uint and int and are matched only by position. Changing a
        /// parameter type or its order here means changing the delegate type and the interface
        /// declaration to match, or the call no longer compiles.
        /// </summary>
        public void SearchResultAvailable2(uint A_1, uint A_2, uint A_3, int A_4, uint A_5)
        {
            if (m_SearchResultAvailable2Delegate != null)
            {
                m_SearchResultAvailable2Delegate(A_1, A_2, A_3, A_4, A_5);
            }
        }

        public void SearchProgressChanged2(uint A_1, uint A_2)
        {
            if (m_SearchProgressChanged2Delegate != null)
            {
                m_SearchProgressChanged2Delegate(A_1, A_2);
            }
        }

        public void VcaConfigStateChanged2(uint A_1, uint A_2)
        {
            if (m_VcaConfigStateChanged2Delegate != null)
            {
                m_VcaConfigStateChanged2Delegate(A_1, A_2);
            }
        }

        public void VideoFrameSEITimeChanged2(uint A_1, uint A_2, uint A_3)
        {
            if (m_VideoFrameSEITimeChanged2Delegate != null)
            {
                m_VideoFrameSEITimeChanged2Delegate(A_1, A_2, A_3);
            }
        }

        public void ViewTypeChanged2(uint A_1, uint A_2)
        {
            if (m_ViewTypeChanged2Delegate != null)
            {
                m_ViewTypeChanged2Delegate(A_1, A_2);
            }
        }

        public void FirstFrameReceived2(uint A_1, uint A_2)
        {
            if (m_FirstFrameReceived2Delegate != null)
            {
                m_FirstFrameReceived2Delegate(A_1, A_2);
            }
        }

        /// <summary>
        /// Here A_3 to A_5 are signed ints while the first two are unsigned. Negative values pass
        /// through untouched, and each handler decides how to read them.
        /// </summary>
        public void MouseAction2(uint A_1, uint A_2, int A_3, int A_4, int A_5)
        {
            if (m_MouseAction2Delegate != null)
            {
                m_MouseAction2Delegate(A_1, A_2, A_3, A_4, A_5);
            }
        }

        /// <summary>
        /// The two object arguments are forwarded without a cast or a null check. Handlers must
        /// cast them themselves and must handle null.
        /// </summary>
        public void VideoStatusChanged2(uint A_1, uint A_2, int A_3, object A_4, object A_5)
        {
            if (m_VideoStatusChanged2Delegate != null)
            {
                m_VideoStatusChanged2Delegate(A_1, A_2, A_3, A_4, A_5);
            }
        }

        /// <summary>
        /// Both strings go to the handler in the order received, so their meaning depends on
        /// position alone.
        /// </summary>
        public void FileNameChanged2(uint A_1, string A_2, string A_3)
        {
            if (m_FileNameChanged2Delegate != null)
            {
                m_FileNameChanged2Delegate(A_1, A_2, A_3);
            }
        }

        /// <summary>
        /// Internal, so only code in the same assembly can create an instance. The explicit
        /// assignments repeat the runtime's default field values, leaving a cookie of 0 and no
        /// handlers.
        /// </summary>
        internal _IBVIPStreamHandlerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_StreamConnectionStateChanged2Delegate = null;
            m_SessionIdChanged2Delegate = null;
            m_PlaybackTimeChanged2Delegate = null;
            m_StreamRecordingStopped2Delegate = null;
            m_StreamRecordingProgressChanged2Delegate = null;
            m_NewMediaFileCreated2Delegate = null;
            m_SliceEndReached2Delegate = null;
            m_SearchResultAvailable2Delegate = null;
            m_SearchProgressChanged2Delegate = null;
            m_VcaConfigStateChanged2Delegate = null;
            m_VideoFrameSEITimeChanged2Delegate = null;
            m_ViewTypeChanged2Delegate = null;
            m_FirstFrameReceived2Delegate = null;
            m_MouseAction2Delegate = null;
            m_VideoStatusChanged2Delegate = null;
            m_FileNameChanged2Delegate = null;
        }
    }
}
