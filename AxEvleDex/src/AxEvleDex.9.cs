/*
 * Wraps two ActiveX controls as Windows Forms controls by deriving from AxHost.
 * AxBVIPDeviceReplayMediaSession forwards streaming, playback, search and query calls to its COM
 * object and turns that object's callbacks into .NET events. AxBVIPDeviceReplayDataStream only
 * forwards three calls. Each wrapper gets its COM interface in AttachInterfaces, and every public
 * method throws InvalidActiveXStateException until that has succeeded. For the media session,
 * CreateSink registers an AxBVIPDeviceReplayMediaSessionEventMulticaster as the event sink through
 * a ConnectionPointCookie, and DetachSink disconnects it. On each callback the multicaster packs
 * the arguments into the matching _IBVIPStreamEvents_…Event object and calls the parent's internal
 * RaiseOn… method, which runs the subscribed handlers with the parent control as sender.
 */
namespace AxEvleDex
{
    using EvleDex;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// DefaultEvent makes the designer create a StreamConnectionStateChanged handler when the
    /// control is double-clicked. ClsidAttribute carries the same GUID string that the constructor
    /// passes to AxHost, and the two must stay equal so that the designer and the runtime refer to
    /// one COM class.
    /// </summary>
    [DesignTimeVisible(true), AxHost.ClsidAttribute("{b2d445a4-4843-488e-87fb-de4204300639}"), DefaultEvent("StreamConnectionStateChanged")]
    public class AxBVIPDeviceReplayMediaSession : AxHost
    {
        
        /// <summary>
        /// COM interface of the hosted control. It stays null until AttachInterfaces succeeds. Each
        /// public method tests it first, so a call made before the control exists, or after the
        /// cast failed, throws InvalidActiveXStateException rather than a NullReferenceException.
        /// </summary>
        private IBVIPDeviceReplayMediaSession ocx;

        /// <summary>
        /// Sink object that the COM control calls on every event. It is created in CreateSink and
        /// holds a back reference to this control, so the callbacks can reach the RaiseOn methods
        /// below.
        /// </summary>
        private AxBVIPDeviceReplayMediaSessionEventMulticaster eventMulticaster;

        /// <summary>
        /// Handle to the connection-point advise made in CreateSink, which DetachSink later
        /// disconnects. It is null if CreateSink never ran or failed. In that case DetachSink's
        /// call throws inside its own try block and is ignored.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Sixteen events follow, one for each callback the multicaster implements. Each one is
        /// raised only through its RaiseOn method, so adding an event takes three pieces: a
        /// declaration here, a RaiseOn method and a multicaster callback.
        /// </summary>
        public event _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler StreamConnectionStateChanged;

        public event _IBVIPStreamEvents_SessionIdChangedEventHandler SessionIdChanged;

        public event _IBVIPStreamEvents_PlaybackTimeChangedEventHandler PlaybackTimeChanged;

        public event _IBVIPStreamEvents_StreamRecordingStoppedEventHandler StreamRecordingStopped;

        public event _IBVIPStreamEvents_StreamRecordingProgressChangedEventHandler StreamRecordingProgressChanged;

        public event _IBVIPStreamEvents_NewMediaFileCreatedEventHandler NewMediaFileCreated;

        public event _IBVIPStreamEvents_SliceEndReachedEventHandler SliceEndReached;

        public event _IBVIPStreamEvents_SearchResultAvailableEventHandler SearchResultAvailable;

        public event _IBVIPStreamEvents_SearchProgressChangedEventHandler SearchProgressChanged;

        public event _IBVIPStreamEvents_VcaConfigStateChangedEventHandler VcaConfigStateChanged;

        public event _IBVIPStreamEvents_VideoFrameSEITimeChangedEventHandler VideoFrameSEITimeChanged;

        public event _IBVIPStreamEvents_ViewTypeChangedEventHandler ViewTypeChanged;

        public event _IBVIPStreamEvents_FirstFrameReceivedEventHandler FirstFrameReceived;

        public event _IBVIPStreamEvents_MouseActionEventHandler MouseAction;

        public event _IBVIPStreamEvents_VideoStatusChangedEventHandler VideoStatusChanged;

        public event _IBVIPStreamEvents_FileNameChangedEventHandler FileNameChanged;

        /// <summary>
        /// Hands the control's CLSID to AxHost, which creates the COM object from it. The wrapper
        /// methods cannot be used until the control has been created and AttachInterfaces has set
        /// ocx.
        /// </summary>
        public AxBVIPDeviceReplayMediaSession() : base("b2d445a4-4843-488e-87fb-de4204300639")
        {
        }

        /// <summary>
        /// Forwards the five arguments unchanged. Like every wrapper in this class it adds no
        /// validation of its own, so an empty or null uRL, or any flag combination, reaches the
        /// control exactly as given.
        /// </summary>
        public virtual void StartStreaming(string uRL, uint streamId, uint connectFlags, uint receiveChannels, uint flags)
        {
            // The guard shared by all wrapper methods. The string names the method in the
            // exception message, and MethodInvoke marks the failure as a method call rather than a
            // property get or set.
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartStreaming(uRL, streamId, connectFlags, receiveChannels, flags);
        }

        public virtual void StopStreaming()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StopStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopStreaming();
        }

        public virtual void RequestIFrame()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RequestIFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RequestIFrame();
        }

        /// <summary>
        /// Takes the same five arguments as StartStreaming. The wrapper keeps no state between this
        /// call and the parameterless StartStreaming2, so anything StartStreaming2 acts on must
        /// already be held inside the COM object.
        /// </summary>
        public virtual void PrepareStreaming(string uRL, uint streamId, uint connectFlags, uint receiveChannels, uint flags)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PrepareStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PrepareStreaming(uRL, streamId, connectFlags, receiveChannels, flags);
        }

        public virtual void StartStreaming2()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartStreaming2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartStreaming2();
        }

        /// <summary>
        /// The answer comes back through the out parameter that the COM call fills. If the guard
        /// throws, the method exits before inUse is assigned, so the caller receives no value at
        /// all.
        /// </summary>
        public virtual void GetInUse(out bool inUse)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetInUse", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetInUse(out inUse);
        }

        /// <summary>
        /// Unlike SetPending and SetNotAvailable, this method takes no argument, so the wrapper
        /// gives no way to pass false for this flag.
        /// </summary>
        public virtual void SetInUse()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetInUse", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetInUse();
        }

        /// <summary>
        /// Reads the flag that SetPending writes. Both calls go straight to the COM object, and the
        /// wrapper caches neither value.
        /// </summary>
        public virtual void GetPending(out bool pending)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPending", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetPending(out pending);
        }

        public virtual void SetPending(bool pending)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPending", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPending(pending);
        }

        /// <summary>
        /// Reads the flag that SetNotAvailable writes, with the same pass-through behaviour as
        /// GetPending.
        /// </summary>
        public virtual void GetNotAvailable(out bool notAvailable)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetNotAvailable", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetNotAvailable(out notAvailable);
        }

        public virtual void SetNotAvailable(bool notAvailable)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetNotAvailable", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetNotAvailable(notAvailable);
        }

        /// <summary>
        /// All six values reach the control untouched. The wrapper does not check that the seek
        /// values lie between the slice start and end, that start precedes end, or that
        /// playbackRate is nonzero. Such cases are left entirely to the COM object.
        /// </summary>
        public virtual void SeekAndPlay(uint localSliceStartTimeS, uint localSliceEndTimeS, uint localSeekTimeS, uint localSeekTimeMs, int localTimeOffsetS, int playbackRate)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SeekAndPlay", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SeekAndPlay(localSliceStartTimeS, localSliceEndTimeS, localSeekTimeS, localSeekTimeMs, localTimeOffsetS, playbackRate);
        }

        /// <summary>
        /// playbackRate is a signed int, so negative values are forwarded as well as positive ones.
        /// </summary>
        public virtual void Play(int playbackRate)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Play", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Play(playbackRate);
        }

        /// <summary>
        /// The uint and the signed offset are passed separately. The wrapper does not combine them.
        /// </summary>
        public virtual void UpdatePlaybackTime(uint localPlaybackTimeS, int localTimeOffsetS)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UpdatePlaybackTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UpdatePlaybackTime(localPlaybackTimeS, localTimeOffsetS);
        }

        /// <summary>
        /// Strings are forwarded as given, including null or empty ones, together with sourceID.
        /// Nothing is trimmed or checked here.
        /// </summary>
        public virtual void SetSourceInfo(string deviceName, string macAddress, string inputName, string sourceURL, uint sourceID)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetSourceInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSourceInfo(deviceName, macAddress, inputName, sourceURL, sourceID);
        }

        /// <summary>
        /// numSteps is signed, so negative and zero counts reach the control unchanged.
        /// </summary>
        public virtual void Step(int numSteps)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Step", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Step(numSteps);
        }

        /// <summary>
        /// The two bounds go through without any ordering check. A start value greater than the end
        /// value is not rejected by the wrapper.
        /// </summary>
        public virtual void StartSearch(uint localStartTimeS, uint localEndTimeS)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartSearch", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartSearch(localStartTimeS, localEndTimeS);
        }

        public virtual void StopSearch()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StopSearch", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopSearch();
        }

        /// <summary>
        /// The value is passed to the control as given, with no clamping. The same holds for the
        /// two SetPreferred calls that follow.
        /// </summary>
        public virtual void SetPreferredBitRate(int preferredBitRateKBitPerS)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPreferredBitRate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPreferredBitRate(preferredBitRateKBitPerS);
        }

        public virtual void SetPreferredFrameRate(int preferredFrameRateFPS)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPreferredFrameRate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPreferredFrameRate(preferredFrameRateFPS);
        }

        public virtual void SetPreferredWidth(int preferredWidth)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPreferredWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPreferredWidth(preferredWidth);
        }

        /// <summary>
        /// A single flag is forwarded. The wrapper keeps no copy, so there is no way to read the
        /// current setting back through this class.
        /// </summary>
        public virtual void InstantReplay(bool instantReplay)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("InstantReplay", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InstantReplay(instantReplay);
        }

        /// <summary>
        /// Three floats are forwarded unchanged. Any range the control expects for x, y and size is
        /// enforced, if at all, on the COM side.
        /// </summary>
        public virtual void RegionOfInterest(float x, float y, float size)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RegionOfInterest", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RegionOfInterest(x, y, size);
        }

        /// <summary>
        /// Both out parameters are filled by one COM call, so the two parts come from the same
        /// reading rather than from two separate queries.
        /// </summary>
        public virtual void GetVideoFrameSEITime(out uint localTimeS, out uint localTimeMs)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoFrameSEITime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetVideoFrameSEITime(out localTimeS, out localTimeMs);
        }

        /// <summary>
        /// Reports the COM object's own state. The wrapper does not derive it from its own
        /// StartStreaming or StopStreaming calls.
        /// </summary>
        public virtual void GetIsStreaming(out bool isStreaming)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetIsStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetIsStreaming(out isStreaming);
        }

        /// <summary>
        /// Four doubles go in and three come back through out parameters. The wrapper does no
        /// arithmetic itself, so any conversion happens inside the control.
        /// </summary>
        public virtual void CalcPTS(double x, double y, double width, double height, out double pan, out double tilt, out double scale)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CalcPTS", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CalcPTS(x, y, width, height, out pan, out tilt, out scale);
        }

        /// <summary>
        /// The value is returned as the raw int the control supplies, and the wrapper maps it to no
        /// enum. The same applies to GetVideoCoding and GetAudioCoding below.
        /// </summary>
        public virtual void GetMounting(out int mounting)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetMounting", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetMounting(out mounting);
        }

        public virtual void GetVideoCoding(out int videoCoding)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoCoding", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetVideoCoding(out videoCoding);
        }

        public virtual void GetAudioCoding(out int audioCoding)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioCoding", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetAudioCoding(out audioCoding);
        }

        /// <summary>
        /// Like the other Get methods, this returns its result only through the out parameter.
        /// </summary>
        public virtual void GetIsReplay(out bool isReplay)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetIsReplay", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetIsReplay(out isReplay);
        }

        /// <summary>
        /// AxHost calls this to hook up events. It builds the multicaster and advises it on ocx's
        /// _IBVIPStreamEvents connection point, so AttachInterfaces must already have set ocx. Any
        /// exception is caught and ignored. The control then still works for method calls, but none
        /// of the events above are raised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxBVIPDeviceReplayMediaSessionEventMulticaster(this);
                // The cookie is kept in a field because DetachSink needs it to undo this advise.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(_IBVIPStreamEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this when it lets go of the COM object. Disconnecting stops further
        /// callbacks into the multicaster. Failures, including a null cookie after a failed
        /// CreateSink, are caught and ignored.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this after creating the COM object. GetOcx returns that object, and the
        /// cast asks it for the IBVIPDeviceReplayMediaSession interface. If the cast throws, the
        /// exception is swallowed, ocx stays null, and every later wrapper call throws
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (IBVIPDeviceReplayMediaSession) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The delegate is copied into a local before the null test. That way a handler removed on
        /// another thread between the test and the call cannot cause a NullReferenceException. With
        /// no subscribers, the callback is simply dropped. Every RaiseOn method below uses the same
        /// pattern.
        /// </summary>
        internal void RaiseOnStreamConnectionStateChanged(object sender, _IBVIPStreamEvents_StreamConnectionStateChangedEvent e)
        {
            _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler streamConnectionStateChangedEvent = this.StreamConnectionStateChanged;
            if (streamConnectionStateChangedEvent != null)
            {
                streamConnectionStateChangedEvent(sender, e);
            }
        }

        internal void RaiseOnSessionIdChanged(object sender, _IBVIPStreamEvents_SessionIdChangedEvent e)
        {
            _IBVIPStreamEvents_SessionIdChangedEventHandler sessionIdChangedEvent = this.SessionIdChanged;
            if (sessionIdChangedEvent != null)
            {
                sessionIdChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// sender is whatever the multicaster passes, which is always the parent control, never the
        /// sink object.
        /// </summary>
        internal void RaiseOnPlaybackTimeChanged(object sender, _IBVIPStreamEvents_PlaybackTimeChangedEvent e)
        {
            _IBVIPStreamEvents_PlaybackTimeChangedEventHandler playbackTimeChangedEvent = this.PlaybackTimeChanged;
            if (playbackTimeChangedEvent != null)
            {
                playbackTimeChangedEvent(sender, e);
            }
        }

        internal void RaiseOnStreamRecordingStopped(object sender, _IBVIPStreamEvents_StreamRecordingStoppedEvent e)
        {
            _IBVIPStreamEvents_StreamRecordingStoppedEventHandler streamRecordingStoppedEvent = this.StreamRecordingStopped;
            if (streamRecordingStoppedEvent != null)
            {
                streamRecordingStoppedEvent(sender, e);
            }
        }

        internal void RaiseOnStreamRecordingProgressChanged(object sender, _IBVIPStreamEvents_StreamRecordingProgressChangedEvent e)
        {
            _IBVIPStreamEvents_StreamRecordingProgressChangedEventHandler streamRecordingProgressChangedEvent = this.StreamRecordingProgressChanged;
            if (streamRecordingProgressChangedEvent != null)
            {
                streamRecordingProgressChangedEvent(sender, e);
            }
        }

        internal void RaiseOnNewMediaFileCreated(object sender, _IBVIPStreamEvents_NewMediaFileCreatedEvent e)
        {
            _IBVIPStreamEvents_NewMediaFileCreatedEventHandler newMediaFileCreatedEvent = this.NewMediaFileCreated;
            if (newMediaFileCreatedEvent != null)
            {
                newMediaFileCreatedEvent(sender, e);
            }
        }

        internal void RaiseOnSliceEndReached(object sender, _IBVIPStreamEvents_SliceEndReachedEvent e)
        {
            _IBVIPStreamEvents_SliceEndReachedEventHandler sliceEndReachedEvent = this.SliceEndReached;
            if (sliceEndReachedEvent != null)
            {
                sliceEndReachedEvent(sender, e);
            }
        }

        /// <summary>
        /// Handlers run synchronously on the thread that invoked the multicaster's callback.
        /// Nothing here marshals the call to the form's UI thread, so handlers that touch controls
        /// must do that themselves.
        /// </summary>
        internal void RaiseOnSearchResultAvailable(object sender, _IBVIPStreamEvents_SearchResultAvailableEvent e)
        {
            _IBVIPStreamEvents_SearchResultAvailableEventHandler searchResultAvailableEvent = this.SearchResultAvailable;
            if (searchResultAvailableEvent != null)
            {
                searchResultAvailableEvent(sender, e);
            }
        }

        internal void RaiseOnSearchProgressChanged(object sender, _IBVIPStreamEvents_SearchProgressChangedEvent e)
        {
            _IBVIPStreamEvents_SearchProgressChangedEventHandler searchProgressChangedEvent = this.SearchProgressChanged;
            if (searchProgressChangedEvent != null)
            {
                searchProgressChangedEvent(sender, e);
            }
        }

        internal void RaiseOnVcaConfigStateChanged(object sender, _IBVIPStreamEvents_VcaConfigStateChangedEvent e)
        {
            _IBVIPStreamEvents_VcaConfigStateChangedEventHandler vcaConfigStateChangedEvent = this.VcaConfigStateChanged;
            if (vcaConfigStateChangedEvent != null)
            {
                vcaConfigStateChangedEvent(sender, e);
            }
        }

        internal void RaiseOnVideoFrameSEITimeChanged(object sender, _IBVIPStreamEvents_VideoFrameSEITimeChangedEvent e)
        {
            _IBVIPStreamEvents_VideoFrameSEITimeChangedEventHandler videoFrameSEITimeChangedEvent = this.VideoFrameSEITimeChanged;
            if (videoFrameSEITimeChangedEvent != null)
            {
                videoFrameSEITimeChangedEvent(sender, e);
            }
        }

        internal void RaiseOnViewTypeChanged(object sender, _IBVIPStreamEvents_ViewTypeChangedEvent e)
        {
            _IBVIPStreamEvents_ViewTypeChangedEventHandler viewTypeChangedEvent = this.ViewTypeChanged;
            if (viewTypeChangedEvent != null)
            {
                viewTypeChangedEvent(sender, e);
            }
        }

        internal void RaiseOnFirstFrameReceived(object sender, _IBVIPStreamEvents_FirstFrameReceivedEvent e)
        {
            _IBVIPStreamEvents_FirstFrameReceivedEventHandler firstFrameReceivedEvent = this.FirstFrameReceived;
            if (firstFrameReceivedEvent != null)
            {
                firstFrameReceivedEvent(sender, e);
            }
        }

        /// <summary>
        /// The event object's raw int fields are passed to handlers as they arrived, without any
        /// decoding.
        /// </summary>
        internal void RaiseOnMouseAction(object sender, _IBVIPStreamEvents_MouseActionEvent e)
        {
            _IBVIPStreamEvents_MouseActionEventHandler mouseActionEvent = this.MouseAction;
            if (mouseActionEvent != null)
            {
                mouseActionEvent(sender, e);
            }
        }

        internal void RaiseOnVideoStatusChanged(object sender, _IBVIPStreamEvents_VideoStatusChangedEvent e)
        {
            _IBVIPStreamEvents_VideoStatusChangedEventHandler videoStatusChangedEvent = this.VideoStatusChanged;
            if (videoStatusChangedEvent != null)
            {
                videoStatusChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// The last RaiseOn method. An exception thrown by a handler is caught neither here nor in
        /// the multicaster, so it propagates out of the multicaster's FileNameChanged to its
        /// caller.
        /// </summary>
        internal void RaiseOnFileNameChanged(object sender, _IBVIPStreamEvents_FileNameChangedEvent e)
        {
            _IBVIPStreamEvents_FileNameChangedEventHandler fileNameChangedEvent = this.FileNameChanged;
            if (fileNameChangedEvent != null)
            {
                fileNameChangedEvent(sender, e);
            }
        }
    }

        /// <summary>
        /// Argument holder, like each class down to the multicaster. It stores the callback's
        /// parameters in public mutable fields of the same name and type, without conversion. The
        /// multicaster builds a new instance for every callback, so a handler that changes a field
        /// affects only the handlers that run after it for that one event.
        /// </summary>
        public class _IBVIPStreamEvents_StreamConnectionStateChangedEvent
        {
            public uint connectionState;

            public _IBVIPStreamEvents_StreamConnectionStateChangedEvent(uint connectionState)
            {
                this.connectionState = connectionState;
            }
        }

        public class _IBVIPStreamEvents_SessionIdChangedEvent
        {
            public uint sessionID;

            public _IBVIPStreamEvents_SessionIdChangedEvent(uint sessionID)
            {
                this.sessionID = sessionID;
            }
        }

        /// <summary>
        /// Both values are kept as delivered. The class does not apply localTimeOffsetS to
        /// playbackTime.
        /// </summary>
        public class _IBVIPStreamEvents_PlaybackTimeChangedEvent
        {
            public DateTime playbackTime;
            public int localTimeOffsetS;


            public _IBVIPStreamEvents_PlaybackTimeChangedEvent(DateTime playbackTime, int localTimeOffsetS)
            {
                this.playbackTime = playbackTime;
                this.localTimeOffsetS = localTimeOffsetS;
            }
        }

        public class _IBVIPStreamEvents_StreamRecordingStoppedEvent
        {
            public uint reason;

            public _IBVIPStreamEvents_StreamRecordingStoppedEvent(uint reason)
            {
                this.reason = reason;
            }
        }

        /// <summary>
        /// The counters are copied straight from the callback. The class computes no rate or
        /// running total.
        /// </summary>
        public class _IBVIPStreamEvents_StreamRecordingProgressChangedEvent
        {
            public uint kBytesWritten;
            public uint errorCount;

            public _IBVIPStreamEvents_StreamRecordingProgressChangedEvent(uint kBytesWritten, uint errorCount)
            {
                this.kBytesWritten = kBytesWritten;
                this.errorCount = errorCount;
            }
        }

        public class _IBVIPStreamEvents_NewMediaFileCreatedEvent
        {
            public string filename;

            public _IBVIPStreamEvents_NewMediaFileCreatedEvent(string filename)
            {
                this.filename = filename;
            }
        }

        public class _IBVIPStreamEvents_SliceEndReachedEvent
        {
            public uint localSliceStartTimeS;
            public uint localSliceEndTimeS;


            public _IBVIPStreamEvents_SliceEndReachedEvent(uint localSliceStartTimeS, uint localSliceEndTimeS)
            {
                this.localSliceStartTimeS = localSliceStartTimeS;
                this.localSliceEndTimeS = localSliceEndTimeS;
            }
        }

        /// <summary>
        /// Four values are copied as delivered. Nothing checks that localStartTimeS is not after
        /// localEndTimeS.
        /// </summary>
        public class _IBVIPStreamEvents_SearchResultAvailableEvent
        {
            public uint localStartTimeS;
            public uint localEndTimeS;
            public int localTimeOffsetS;
            public uint eventTypes;


            public _IBVIPStreamEvents_SearchResultAvailableEvent(uint localStartTimeS, uint localEndTimeS, int localTimeOffsetS, uint eventTypes)
            {
                this.localStartTimeS = localStartTimeS;
                this.localEndTimeS = localEndTimeS;
                this.localTimeOffsetS = localTimeOffsetS;
                this.eventTypes = eventTypes;
            }
        }

        public class _IBVIPStreamEvents_SearchProgressChangedEvent
        {
            public uint progress;

            public _IBVIPStreamEvents_SearchProgressChangedEvent(uint progress)
            {
                this.progress = progress;
            }
        }

        public class _IBVIPStreamEvents_VcaConfigStateChangedEvent
        {
            public uint vcaConfigState;

            public _IBVIPStreamEvents_VcaConfigStateChangedEvent(uint vcaConfigState)
            {
                this.vcaConfigState = vcaConfigState;
            }
        }

        public class _IBVIPStreamEvents_VideoFrameSEITimeChangedEvent
        {
            public uint localTimeS;
            public uint localTimeMs;


            public _IBVIPStreamEvents_VideoFrameSEITimeChangedEvent(uint localTimeS, uint localTimeMs)
            {
                this.localTimeS = localTimeS;
                this.localTimeMs = localTimeMs;
            }
        }

        public class _IBVIPStreamEvents_ViewTypeChangedEvent
        {
            public uint viewType;

            public _IBVIPStreamEvents_ViewTypeChangedEvent(uint viewType)
            {
                this.viewType = viewType;
            }
        }

        public class _IBVIPStreamEvents_FirstFrameReceivedEvent
        {
            public uint oneBasedCameoIndex;

            public _IBVIPStreamEvents_FirstFrameReceivedEvent(uint oneBasedCameoIndex)
            {
                this.oneBasedCameoIndex = oneBasedCameoIndex;
            }
        }

        /// <summary>
        /// evt, wParam and lParam stay raw ints. Any unpacking of them is left to the handler.
        /// </summary>
        public class _IBVIPStreamEvents_MouseActionEvent
        {
            public uint oneBasedCameoIndex;
            public int evt;
            public int wParam;
            public int lParam;


            public _IBVIPStreamEvents_MouseActionEvent(uint oneBasedCameoIndex, int evt, int wParam, int lParam)
            {
                this.oneBasedCameoIndex = oneBasedCameoIndex;
                this.evt = evt;
                this.wParam = wParam;
                this.lParam = lParam;
            }
        }

        /// <summary>
        /// param1 and param2 are typed object, so handlers must test their runtime type before use.
        /// Either one may be null.
        /// </summary>
        public class _IBVIPStreamEvents_VideoStatusChangedEvent
        {
            public uint oneBasedCameoIndex;
            public int status;
            public object param1;
            public object param2;


            public _IBVIPStreamEvents_VideoStatusChangedEvent(uint oneBasedCameoIndex, int status, object param1, object param2)
            {
                this.oneBasedCameoIndex = oneBasedCameoIndex;
                this.status = status;
                this.param1 = param1;
                this.param2 = param2;
            }
        }

        /// <summary>
        /// Both names are kept side by side without comparison, and either may be null or empty.
        /// </summary>
        public class _IBVIPStreamEvents_FileNameChangedEvent
        {
            public string filename;
            public string actualFileName;


            public _IBVIPStreamEvents_FileNameChangedEvent(string filename, string actualFileName)
            {
                this.filename = filename;
                this.actualFileName = actualFileName;
            }
        }


/// <summary>
/// With ClassInterfaceType.None, COM sees this class only through the interfaces it implements,
/// here _IBVIPStreamEvents, which is the interface CreateSink advises. Each callback wraps its
/// arguments in a new event object and passes the parent as sender, so handlers see the control
/// they subscribed on.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
public class AxBVIPDeviceReplayMediaSessionEventMulticaster : _IBVIPStreamEvents {
        /// <summary>
        /// Set once in the constructor and never changed. CreateSink always passes the owning
        /// control, so the callbacks use it without a null check.
        /// </summary>
        private AxBVIPDeviceReplayMediaSession parent;

        public AxBVIPDeviceReplayMediaSessionEventMulticaster(AxBVIPDeviceReplayMediaSession parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Converts the COM callback into a .NET event. The work is an allocation plus one call,
        /// and the return comes only after every handler has finished.
        /// </summary>
        public virtual void StreamConnectionStateChanged(uint connectionState)
        {
            _IBVIPStreamEvents_StreamConnectionStateChangedEvent e = new _IBVIPStreamEvents_StreamConnectionStateChangedEvent(connectionState);
            this.parent.RaiseOnStreamConnectionStateChanged(this.parent, e);
        }

        public virtual void SessionIdChanged(uint sessionID)
        {
            _IBVIPStreamEvents_SessionIdChangedEvent e = new _IBVIPStreamEvents_SessionIdChangedEvent(sessionID);
            this.parent.RaiseOnSessionIdChanged(this.parent, e);
        }

        /// <summary>
        /// The DateTime and the offset travel together into one event object, so handlers receive
        /// both from the same callback.
        /// </summary>
        public virtual void PlaybackTimeChanged(DateTime playbackTime, int localTimeOffsetS)
        {
            _IBVIPStreamEvents_PlaybackTimeChangedEvent e = new _IBVIPStreamEvents_PlaybackTimeChangedEvent(playbackTime, localTimeOffsetS);
            this.parent.RaiseOnPlaybackTimeChanged(this.parent, e);
        }

        public virtual void StreamRecordingStopped(uint reason)
        {
            _IBVIPStreamEvents_StreamRecordingStoppedEvent e = new _IBVIPStreamEvents_StreamRecordingStoppedEvent(reason);
            this.parent.RaiseOnStreamRecordingStopped(this.parent, e);
        }

        public virtual void StreamRecordingProgressChanged(uint kBytesWritten, uint errorCount)
        {
            _IBVIPStreamEvents_StreamRecordingProgressChangedEvent e = new _IBVIPStreamEvents_StreamRecordingProgressChangedEvent(kBytesWritten, errorCount);
            this.parent.RaiseOnStreamRecordingProgressChanged(this.parent, e);
        }

        public virtual void NewMediaFileCreated(string filename)
        {
            _IBVIPStreamEvents_NewMediaFileCreatedEvent e = new _IBVIPStreamEvents_NewMediaFileCreatedEvent(filename);
            this.parent.RaiseOnNewMediaFileCreated(this.parent, e);
        }

        public virtual void SliceEndReached(uint localSliceStartTimeS, uint localSliceEndTimeS)
        {
            _IBVIPStreamEvents_SliceEndReachedEvent e = new _IBVIPStreamEvents_SliceEndReachedEvent(localSliceStartTimeS, localSliceEndTimeS);
            this.parent.RaiseOnSliceEndReached(this.parent, e);
        }

        public virtual void SearchResultAvailable(uint localStartTimeS, uint localEndTimeS, int localTimeOffsetS, uint eventTypes)
        {
            _IBVIPStreamEvents_SearchResultAvailableEvent e = new _IBVIPStreamEvents_SearchResultAvailableEvent(localStartTimeS, localEndTimeS, localTimeOffsetS, eventTypes);
            this.parent.RaiseOnSearchResultAvailable(this.parent, e);
        }

        public virtual void SearchProgressChanged(uint progress)
        {
            _IBVIPStreamEvents_SearchProgressChangedEvent e = new _IBVIPStreamEvents_SearchProgressChangedEvent(progress);
            this.parent.RaiseOnSearchProgressChanged(this.parent, e);
        }

        public virtual void VcaConfigStateChanged(uint vcaConfigState)
        {
            _IBVIPStreamEvents_VcaConfigStateChangedEvent e = new _IBVIPStreamEvents_VcaConfigStateChangedEvent(vcaConfigState);
            this.parent.RaiseOnVcaConfigStateChanged(this.parent, e);
        }

        public virtual void VideoFrameSEITimeChanged(uint localTimeS, uint localTimeMs)
        {
            _IBVIPStreamEvents_VideoFrameSEITimeChangedEvent e = new _IBVIPStreamEvents_VideoFrameSEITimeChangedEvent(localTimeS, localTimeMs);
            this.parent.RaiseOnVideoFrameSEITimeChanged(this.parent, e);
        }

        public virtual void ViewTypeChanged(uint viewType)
        {
            _IBVIPStreamEvents_ViewTypeChangedEvent e = new _IBVIPStreamEvents_ViewTypeChangedEvent(viewType);
            this.parent.RaiseOnViewTypeChanged(this.parent, e);
        }

        public virtual void FirstFrameReceived(uint oneBasedCameoIndex)
        {
            _IBVIPStreamEvents_FirstFrameReceivedEvent e = new _IBVIPStreamEvents_FirstFrameReceivedEvent(oneBasedCameoIndex);
            this.parent.RaiseOnFirstFrameReceived(this.parent, e);
        }

        public virtual void MouseAction(uint oneBasedCameoIndex, int evt, int wParam, int lParam)
        {
            _IBVIPStreamEvents_MouseActionEvent e = new _IBVIPStreamEvents_MouseActionEvent(oneBasedCameoIndex, evt, wParam, lParam);
            this.parent.RaiseOnMouseAction(this.parent, e);
        }

        /// <summary>
        /// The two object arguments are stored as received. No copy or type conversion happens in
        /// this layer.
        /// </summary>
        public virtual void VideoStatusChanged(uint oneBasedCameoIndex, int status, object param1, object param2)
        {
            _IBVIPStreamEvents_VideoStatusChangedEvent e = new _IBVIPStreamEvents_VideoStatusChangedEvent(oneBasedCameoIndex, status, param1, param2);
            this.parent.RaiseOnVideoStatusChanged(this.parent, e);
        }

        /// <summary>
        /// The last of the sixteen callbacks. Because the class implements _IBVIPStreamEvents,
        /// every method of that interface needs a matching method here for the class to compile.
        /// </summary>
        public virtual void FileNameChanged(string filename, string actualFileName)
        {
            _IBVIPStreamEvents_FileNameChangedEvent e = new _IBVIPStreamEvents_FileNameChangedEvent(filename, actualFileName);
            this.parent.RaiseOnFileNameChanged(this.parent, e);
        }
    }
    /// <summary>
    /// The second wrapper. Its ClsidAttribute GUID must match the string its constructor passes to
    /// AxHost. It overrides neither CreateSink nor DetachSink, so AxHost's default behaviour
    /// applies to events.
    /// </summary>
    [DesignTimeVisible(true), AxHost.ClsidAttribute("{f8e30d82-cf4b-477d-a1ed-cc5014172158}")]
    public class AxBVIPDeviceReplayDataStream : AxHost
    {

        /// <summary>
        /// Set by AttachInterfaces and checked by each of the three wrapper methods, the same way
        /// as in the media session wrapper.
        /// </summary>
        private IBVIPDeviceReplayDataStream ocx;


        /// <summary>
        /// AxHost creates the COM object from this CLSID string. The methods stay unusable until
        /// AttachInterfaces has run.
        /// </summary>
        public AxBVIPDeviceReplayDataStream() : base("f8e30d82-cf4b-477d-a1ed-cc5014172158")
        {
        }
        /// <summary>
        /// Takes object, so any value, including null, is forwarded without a type check. Whether
        /// the control accepts it is decided on the COM side.
        /// </summary>
        public virtual void SetMediaSession(object mediaSession)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetMediaSession", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetMediaSession(mediaSession);
        }

        /// <summary>
        /// data is passed by reference together with a separate length. The wrapper forwards both
        /// unchanged and does not check that length fits the memory behind data.
        /// </summary>
        public virtual void RtpPacketAvailable(ref byte data, int length)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RtpPacketAvailable", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RtpPacketAvailable(ref data, length);
        }

        /// <summary>
        /// The int goes to the control as given, with no clamping to any range in this wrapper.
        /// </summary>
        public virtual void UpdateVolume(int volume)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UpdateVolume", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UpdateVolume(volume);
        }

        /// <summary>
        /// Same pattern as the media session's AttachInterfaces. A failed cast is swallowed and
        /// leaves ocx null, so each later call throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (IBVIPDeviceReplayDataStream)(base.GetOcx());
            }
            catch (Exception)
            {
            }
        }
    }
}
