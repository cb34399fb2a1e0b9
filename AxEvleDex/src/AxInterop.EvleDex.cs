/*
 * Wraps a COM video-stream control in a Windows Forms AxHost so that a form can host it and
 * managed code can call it. AxHost creates the control from the CLSID and then calls
 * AttachInterfaces, which stores the control's interface in ocx. After that, CreateSink advises an
 * event sink on the control. Each public method checks ocx and passes its arguments to the
 * matching COM method unchanged. Incoming events reach callers only through the internal Raise
 * methods, which fire the public events with argument objects like the small classes at the end of
 * the file. The only state shared across calls is ocx, eventMulticaster and cookie.
 */
namespace AxEvleDex {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Hosts the ActiveX control with the CLSID given below. The string passed to the base
    /// constructor must match ClsidAttribute, or AxHost creates a different object, or none. All
    /// calls go through ocx, which is set only after the control's handle and COM object exist.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEvent("StreamConnectionStateChanged2")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{4631c64c-544f-47dd-b5db-2566173ae853}")]
    public class AxBVIPStreamHandler : System.Windows.Forms.AxHost {
        /// <summary>
        /// Set only by AttachInterfaces and null until then. Every wrapper method reads it.
        /// </summary>
        private EvleDex.IBVIPStreamHandler ocx;

        /// <summary>
        /// Receives the native event callbacks and turns them into calls to the Raise methods
        /// below. It has to live as long as the cookie, because the control calls into it.
        /// </summary>
        private AxBVIPStreamHandlerEventMulticaster eventMulticaster;

        /// <summary>
        /// Handle for the connection-point advise. DetachSink uses it to unadvise.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The braces form of the CLSID in ClsidAttribute and this bare form must name the same
        /// control.
        /// </summary>
        public AxBVIPStreamHandler() : 
                base("4631c64c-544f-47dd-b5db-2566173ae853") {
        }

        /// <summary>
        /// Like every event here, this is a field-like event. It is null until a handler is added,
        /// and adding or removing a handler never touches the control, so subscribing before the
        /// handle exists is allowed. DefaultEvent names this event, so a designer double-click
        /// creates a handler for it. Its argument carries transactionID and a raw uint
        /// connectionState.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2EventHandler StreamConnectionStateChanged2;

        /// <summary>
        /// Its argument carries the transactionID and a uint sessionID. The same kind of value can
        /// be read on demand with GetSessionId, which takes the same transactionID.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_SessionIdChanged2EventHandler SessionIdChanged2;

        /// <summary>
        /// Its argument pairs a DateTime in UTC with a signed offset in seconds. Handlers that need
        /// local time must add the offset themselves, because nothing in this class converts it.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_PlaybackTimeChanged2EventHandler PlaybackTimeChanged2;

        /// <summary>
        /// Its argument carries only the transactionID and a uint reason. This class does not
        /// interpret the reason, so a handler that compares it must use the values the control
        /// defines.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_StreamRecordingStopped2EventHandler StreamRecordingStopped2;

        /// <summary>
        /// Its argument carries two running uint counters, kBytesWritten and errorCount. They
        /// arrive exactly as the control sends them, with no scaling or reset done here.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2EventHandler StreamRecordingProgressChanged2;

        /// <summary>
        /// Its argument holds the new file name as a plain string. This class does not check the
        /// string, so a handler should be ready for null or empty.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_NewMediaFileCreated2EventHandler NewMediaFileCreated2;

        /// <summary>
        /// Handlers see this event only when RaiseOnSliceEndReached2 is called. The wrapper adds no
        /// filtering by transactionID, so one handler receives the event for every connection on
        /// this control.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_SliceEndReached2EventHandler SliceEndReached2;

        /// <summary>
        /// Fires only through RaiseOnSearchResultAvailable2. As with every event here, a handler
        /// added after the control raised it will not see earlier occurrences, because nothing is
        /// queued.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_SearchResultAvailable2EventHandler SearchResultAvailable2;

        public event _IBVIPStreamHandlerEvents_SearchProgressChanged2EventHandler SearchProgressChanged2;

        public event _IBVIPStreamHandlerEvents_VcaConfigStateChanged2EventHandler VcaConfigStateChanged2;

        /// <summary>
        /// The same kind of time can be pulled with GetVideoFrameSEITime for a given transactionID.
        /// This event only pushes it through RaiseOnVideoFrameSEITimeChanged2.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2EventHandler VideoFrameSEITimeChanged2;

        /// <summary>
        /// GetViewType offers the matching pull-style read, and this event is raised through
        /// RaiseOnViewTypeChanged2.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_ViewTypeChanged2EventHandler ViewTypeChanged2;

        public event _IBVIPStreamHandlerEvents_FirstFrameReceived2EventHandler FirstFrameReceived2;

        /// <summary>
        /// Raised through RaiseOnMouseAction2. It is separate from the WinForms mouse events that
        /// AxHost inherits from Control.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_MouseAction2EventHandler MouseAction2;

        public event _IBVIPStreamHandlerEvents_VideoStatusChanged2EventHandler VideoStatusChanged2;

        /// <summary>
        /// This is the last of the sixteen events declared here, and each one has exactly one Raise
        /// method further down.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_FileNameChanged2EventHandler FileNameChanged2;

        /// <summary>
        /// This method and all the others below simply forward to the control. Its state is not
        /// changed by the wrapper.
        /// </summary>
        public virtual uint GetVersion() {
            // This guard opens every public method in the class. It turns a call made before
            // AttachInterfaces has set ocx, or after a failed cast, into
            // InvalidActiveXStateException, which names the method and the MethodInvoke kind.
            // Without it the call would fail with a bare NullReferenceException that does not say
            // which member was used too early.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVersion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The uint comes straight from the control. It does not depend on any connection, so
            // this is the only getter here that takes no transactionID.
            return this.ocx.GetVersion();
        }
        
        public virtual void Disconnect(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disconnect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The id goes to the control unchanged. This class keeps no table of ids, so an id
            // that Render never returned, or one already disconnected, is the control's to deal
            // with.
            this.ocx.Disconnect(transactionID);
        }
        
        /// <summary>
        /// Returns a uint that the other methods take as transactionID, so it identifies this
        /// connection in later calls and in every event argument. The meaning of the flag words is
        /// set by the control.
        /// </summary>
        public virtual uint Render(object cameo, string uRL, uint streamId, uint connectFlags, uint receiveChannels, uint flags) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Render", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Each cameo argument is typed object, so the compiler accepts anything, and a wrong
            // object only surfaces when the control rejects it. The returned id is not stored
            // here, so the caller must keep it for every later per-connection call.
            return this.ocx.Render(cameo, uRL, streamId, connectFlags, receiveChannels, flags);
        }
        
        public virtual uint GetSessionId(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSessionId", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's value for the given connection unchanged. There is no caching
            // here, so every call crosses into COM.
            return this.ocx.GetSessionId(transactionID);
        }
        
        public virtual void SetOverlayMode(uint transactionID, int overlayMode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOverlayMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // overlayMode is a signed int that is passed through without any range check.
            this.ocx.SetOverlayMode(transactionID, overlayMode);
        }
        
        public virtual void SetVolume(uint transactionID, uint volumeInPercent) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // No range check is done here, so a value such as 150 or 0 reaches the control
            // unchanged, and clamping, if any, happens inside the control.
            this.ocx.SetVolume(transactionID, volumeInPercent);
        }
        
        public virtual uint GetConnectionState(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetConnectionState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This polls the state for one connection. StreamConnectionStateChanged2 pushes a uint
            // connectionState instead, and polling inside that handler is a second COM call.
            return this.ocx.GetConnectionState(transactionID);
        }
        
        public virtual void StartRecording(uint transactionID, string filename, uint mediaFileFormat, uint fileSizeLimitKB, uint maximumNumberOfFiles) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartRecording", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The file name and the three numeric limits are passed as given. A zero limit or an
            // empty name is not rejected here. Progress is not returned by this call; it can only
            // come later through the recording events.
            this.ocx.StartRecording(transactionID, filename, mediaFileFormat, fileSizeLimitKB, maximumNumberOfFiles);
        }
        
        public virtual void StopRecording(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopRecording", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Stops recording for the given id only. Other connections on the same control are
            // addressed by their own ids.
            this.ocx.StopRecording(transactionID);
        }
        
        public virtual void SeekAndPlay(uint transactionID, uint localSliceStartTimeS, uint localSliceEndTimeS, uint localSeekTimeS, uint localSeekTimeMs, int localTimeOffsetS, int playbackRate) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SeekAndPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Every time value here is a uint and so cannot be negative. Only localTimeOffsetS and
            // playbackRate are signed, which lets callers pass negative values for those two.
            this.ocx.SeekAndPlay(transactionID, localSliceStartTimeS, localSliceEndTimeS, localSeekTimeS, localSeekTimeMs, localTimeOffsetS, playbackRate);
        }
        
        public virtual void Play(uint transactionID, int playbackRate) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Play", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // playbackRate is signed, and the same int type is used in SeekAndPlay, so any value
            // valid there can be passed here unchanged.
            this.ocx.Play(transactionID, playbackRate);
        }
        
        public virtual bool CaptureSingleFrame(uint transactionID, string filename) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptureSingleFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A false result does not raise an exception in the wrapper. Callers must check the
            // bool themselves to learn whether a frame was written.
            return this.ocx.CaptureSingleFrame(transactionID, filename);
        }
        
        public virtual void DownloadVcaConfig(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DownloadVcaConfig", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This returns nothing, so the call itself gives no outcome. Any result must be read
            // afterward through the control's other members.
            this.ocx.DownloadVcaConfig(transactionID);
        }
        
        public virtual void UploadVcaConfig(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UploadVcaConfig", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Like DownloadVcaConfig, this is a void call with only the id. The wrapper sends no
            // configuration data of its own.
            this.ocx.UploadVcaConfig(transactionID);
        }
        
        public virtual void ConfigureVca(uint transactionID, uint displayMode, uint viprocId, uint pluginID, uint mode, string language) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConfigureVca", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All four numeric selectors and the language string are passed unchanged. None of
            // them is validated in this class.
            this.ocx.ConfigureVca(transactionID, displayMode, viprocId, pluginID, mode, language);
        }
        
        public virtual uint GetViprocId(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetViprocId", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The value returned here is of the same uint type as the viprocId parameter that
            // ConfigureVca accepts.
            return this.ocx.GetViprocId(transactionID);
        }
        
        public virtual uint GetVcaConfigState(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVcaConfigState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetVcaConfigState(transactionID);
        }
        
        public virtual string GetOption(uint transactionID, string option) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Option names are free-form strings, so a misspelled name is not caught at compile
            // time. It reaches the control as typed, and GetOption and SetOption share that name
            // space.
            return this.ocx.GetOption(transactionID, option);
        }
        
        public virtual void SetOption(uint transactionID, string option, string value) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Both strings are passed as given. Nothing here reads the value back to confirm it
            // was accepted.
            this.ocx.SetOption(transactionID, option, value);
        }
        
        public virtual void SetFullScreenMode(uint transactionID, bool fullScreen) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetFullScreenMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This form names no cameo. SetFullScreenMode_i takes the index needed when one id
            // drives several cameos from Render2 or Render4.
            this.ocx.SetFullScreenMode(transactionID, fullScreen);
        }
        
        public virtual void SetController(uint transactionID, string modelName, string xmlConfig, int comPortNumber) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetController", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // xmlConfig is an opaque string to this class, and comPortNumber is a signed int
            // passed without any range check.
            this.ocx.SetController(transactionID, modelName, xmlConfig, comPortNumber);
        }
        
        public virtual bool GetIsControllable(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetIsControllable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control's bool is returned as is. The wrapper does not block PTZIF or the preset
            // calls when this reports false.
            return this.ocx.GetIsControllable(transactionID);
        }
        
        public virtual void PTZIF(uint transactionID, int panSpeed, int tiltSpeed, int zoomSpeed, int irisSpeed, int focusSpeed) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PTZIF", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All five speeds are signed ints, so negative values pass through. Each PTZIF call
            // sends all five speeds at once; no single axis can be sent on its own.
            this.ocx.PTZIF(transactionID, panSpeed, tiltSpeed, zoomSpeed, irisSpeed, focusSpeed);
        }
        
        public virtual void GotoPreset(uint transactionID, int preset) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GotoPreset", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // preset is a signed int forwarded unchanged, and GotoPreset and SetPreset take the
            // same type.
            this.ocx.GotoPreset(transactionID, preset);
        }
        
        public virtual void SetPreset(uint transactionID, int preset) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPreset", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPreset(transactionID, preset);
        }
        
        public virtual void SendCommand(uint transactionID, int command, int functionCode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SendCommand", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // command and functionCode are raw ints. Their meaning is set entirely by the control.
            this.ocx.SendCommand(transactionID, command, functionCode);
        }
        
        /// <summary>
        /// Both values come back through out parameters from the control. The pair is split into
        /// whole seconds and milliseconds, so a time of 12.345 s arrives as localTimeS 12 and
        /// localTimeMs 345.
        /// </summary>
        public virtual void GetVideoFrameSEITime(uint transactionID, out uint localTimeS, out uint localTimeMs) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVideoFrameSEITime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The early throw above compiles even though the out parameters are never assigned,
            // because a method that throws does not have to assign them. On that path the caller
            // never reads them.
            this.ocx.GetVideoFrameSEITime(transactionID, out localTimeS, out localTimeMs);
        }
        
        /// <summary>
        /// wParam and lParam are declared ulong here, so a caller on a 32-bit process must widen
        /// its values before passing them.
        /// </summary>
        public virtual void PostWindowMessage(uint transactionID, uint message, ulong wParam, ulong lParam) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PostWindowMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All four values are forwarded in order. The wrapper does no widening or packing of
            // its own beyond the ulong parameter types.
            this.ocx.PostWindowMessage(transactionID, message, wParam, lParam);
        }
        
        public virtual uint GetViewType(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetViewType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This is the pull-style counterpart of ViewTypeChanged2 for a single connection.
            return this.ocx.GetViewType(transactionID);
        }
        
        public virtual double GetXYS_X(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_X", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The explicit double cast matches the COM return type. The getters for X, Y and S are
            // separate calls, so reading all three is not atomic, and the view may change between
            // them.
            return ((double)(this.ocx.GetXYS_X(transactionID)));
        }
        
        public virtual double GetXYS_Y(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_Y", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(this.ocx.GetXYS_Y(transactionID)));
        }
        
        public virtual double GetXYS_S(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_S", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(this.ocx.GetXYS_S(transactionID)));
        }
        
        public virtual void SetXYS(uint transactionID, double xCenter, double yCenter, double scale) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetXYS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Unlike the three getters, this setter sends X, Y and S in one call. A caller that
            // reads the values, changes one of them and writes them back still pays three reads
            // and one write.
            this.ocx.SetXYS(transactionID, xCenter, yCenter, scale);
        }
        
        public virtual double GetPTS_P(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_P", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // P, T and S follow the same pattern as the XYS getters: three separate COM calls,
            // with SetPTS writing all three together.
            return ((double)(this.ocx.GetPTS_P(transactionID)));
        }
        
        public virtual double GetPTS_T(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_T", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(this.ocx.GetPTS_T(transactionID)));
        }
        
        public virtual double GetPTS_S(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_S", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(this.ocx.GetPTS_S(transactionID)));
        }
        
        public virtual void SetPTS(uint transactionID, double pan, double tilt, double scale) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPTS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // pan, tilt and scale go across together in one call. A caller that only wants to
            // change pan must still supply current tilt and scale, for example read through
            // GetPTS_T and GetPTS_S.
            this.ocx.SetPTS(transactionID, pan, tilt, scale);
        }
        
        public virtual uint GetDewarpingMode(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDewarpingMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This reads back the uint mode that SetDewarpingMode accepts. There is no conversion
            // in either direction.
            return this.ocx.GetDewarpingMode(transactionID);
        }
        
        public virtual void SetDewarpingMode(uint transactionID, uint mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDewarpingMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDewarpingMode(transactionID, mode);
        }
        
        public virtual void SetView(uint transactionID, double x, double y, double width, double height) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetView", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The four doubles are passed unchanged. No check here stops a zero or negative width
            // or height.
            this.ocx.SetView(transactionID, x, y, width, height);
        }
        
        /// <summary>
        /// Shows one stream in two cameos. Render4 does the same for four. The cameo indexes used
        /// by the _i methods are one-based, matching these argument positions.
        /// </summary>
        public virtual uint Render2(object cameo1, object cameo2, string uRL, uint streamId, uint connectFlags, uint receiveChannels, uint flags) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Render2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A single id comes back for both cameos. Per-cameo calls then use that id together
            // with a one-based index, while calls without an index take only the id.
            return this.ocx.Render2(cameo1, cameo2, uRL, streamId, connectFlags, receiveChannels, flags);
        }
        
        public virtual uint Render4(object cameo1, object cameo2, object cameo3, object cameo4, string uRL, uint streamId, uint connectFlags, uint receiveChannels, uint flags) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Render4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // As with Render2, one returned id covers all four cameos, and the _i methods choose
            // among them with indexes 1 to 4.
            return this.ocx.Render4(cameo1, cameo2, cameo3, cameo4, uRL, streamId, connectFlags, receiveChannels, flags);
        }

        /// <summary>
        /// oneBasedCameoIndex starts at 1, so the first cameo passed to Render2 or Render4 is index
        /// 1, not 0.
        /// </summary>
        public virtual void SetFullScreenMode_i(uint transactionID, uint oneBasedCameoIndex, bool fullScreen) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetFullScreenMode_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetFullScreenMode_i(transactionID, oneBasedCameoIndex, fullScreen);
        }
        
        public virtual double GetXYS_X_i(uint transactionID, uint oneBasedCameoIndex) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_X_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The index is not checked here. A zero-based 0, or an index above the number of
            // cameos rendered, reaches the control unchanged.
            return ((double)(this.ocx.GetXYS_X_i(transactionID, oneBasedCameoIndex)));
        }
        
        public virtual double GetXYS_Y_i(uint transactionID, uint oneBasedCameoIndex) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_Y_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(this.ocx.GetXYS_Y_i(transactionID, oneBasedCameoIndex)));
        }
        
        public virtual double GetXYS_S_i(uint transactionID, uint oneBasedCameoIndex) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_S_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(this.ocx.GetXYS_S_i(transactionID, oneBasedCameoIndex)));
        }
        
        public virtual void SetXYS_i(uint transactionID, uint oneBasedCameoIndex, double xCenter, double yCenter, double scale) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetXYS_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This is the per-cameo form of SetXYS. It sets all three values in one call for the
            // chosen cameo.
            this.ocx.SetXYS_i(transactionID, oneBasedCameoIndex, xCenter, yCenter, scale);
        }
        
        public virtual double GetPTS_P_i(uint transactionID, uint oneBasedCameoIndex) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_P_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(this.ocx.GetPTS_P_i(transactionID, oneBasedCameoIndex)));
        }
        
        public virtual double GetPTS_T_i(uint transactionID, uint oneBasedCameoIndex) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_T_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(this.ocx.GetPTS_T_i(transactionID, oneBasedCameoIndex)));
        }
        
        public virtual double GetPTS_S_i(uint transactionID, uint oneBasedCameoIndex) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_S_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(this.ocx.GetPTS_S_i(transactionID, oneBasedCameoIndex)));
        }
        
        public virtual void SetPTS_i(uint transactionID, uint oneBasedCameoIndex, double pan, double tilt, double scale) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPTS_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This is the per-cameo form of SetPTS, using the same one-based index as the other _i
            // methods.
            this.ocx.SetPTS_i(transactionID, oneBasedCameoIndex, pan, tilt, scale);
        }
        
        public virtual void SetView_i(uint transactionID, uint oneBasedCameoIndex, double x, double y, double width, double height) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetView_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This is the per-cameo form of SetView. The four geometry doubles go through
            // unchecked.
            this.ocx.SetView_i(transactionID, oneBasedCameoIndex, x, y, width, height);
        }
        
        public virtual void SetClickMode(uint transactionID, uint clickMode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetClickMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // clickMode is a raw uint set per connection, not per cameo, because no index is
            // taken.
            this.ocx.SetClickMode(transactionID, clickMode);
        }
        
        public virtual void SetBackColor(uint transactionID, uint oneBasedCameoIndex, uint color, object cameo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetBackColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This takes both a one-based index and a cameo object, and forwards both as given.
            // color is a raw uint, and its byte layout is decided by the control.
            this.ocx.SetBackColor(transactionID, oneBasedCameoIndex, color, cameo);
        }
        
        public virtual void SetLatencyControlMode(uint transactionID, uint mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetLatencyControlMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLatencyControlMode(transactionID, mode);
        }
        
        public virtual uint GetLatencyControlMode(uint transactionID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetLatencyControlMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This reads back the uint that SetLatencyControlMode sends, for the same id.
            return this.ocx.GetLatencyControlMode(transactionID);
        }
        
        public virtual void FreezeFrame(uint transactionID, bool video, bool vca) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FreezeFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The two flags are independent bools sent together. Freezing video alone, or VCA
            // alone, is expressed by setting just one of them to true.
            this.ocx.FreezeFrame(transactionID, video, vca);
        }
        
        public virtual void InitBackground(object cameo, object backgroundPicture) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InitBackground", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // There is no transactionID here, so this call is not tied to any connection returned
            // by Render. Both arguments are typed object and are not checked by the compiler.
            this.ocx.InitBackground(cameo, backgroundPicture);
        }

        /// <summary>
        /// Runs when AxHost connects the control's event source. It builds the multicaster first
        /// because the ConnectionPointCookie needs a live sink to advise. Any failure is swallowed,
        /// so if the control has no _IBVIPStreamHandlerEvents connection point, or ocx is still
        /// null, the control keeps working but none of the public events ever fire and no error
        /// reaches the caller.
        /// </summary>
        protected override void CreateSink() {
            // One try covers both steps. If the multicaster constructor throws, the cookie is
            // never created and the exception is dropped in the same way.
            try {
                // The multicaster keeps a reference to this host, and its handlers forward to the
                // internal Raise methods. It must exist before the cookie is made, because the
                // cookie passes it to the native control as the event sink.
                this.eventMulticaster = new AxBVIPStreamHandlerEventMulticaster(this);
                // Advises the sink on the control's connection point for the
                // _IBVIPStreamHandlerEvents interface. If this throws, cookie stays null, and
                // DetachSink relies on its own catch to survive that.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IBVIPStreamHandlerEvents));
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Undoes the advise made in CreateSink. If CreateSink failed, cookie is null and the
        /// NullReferenceException is swallowed here, so teardown never fails because of events.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Caches the control's IBVIPStreamHandler interface. Every wrapper method depends on this
        /// field. If the cast fails the exception is swallowed and ocx stays null, so every later
        /// call throws InvalidActiveXStateException instead of failing here.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // GetOcx returns the underlying COM object only after the control has been
                // created. The cast goes through QueryInterface, so a control that lacks the
                // interface leaves ocx null.
                this.ocx = ((EvleDex.IBVIPStreamHandler)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// This and the other Raise methods invoke the event only when it has a subscriber, so an
        /// event nobody handles costs only the argument allocation. Handlers run on the thread that
        /// the control fires on.
        /// </summary>
        internal void RaiseOnStreamConnectionStateChanged2(object sender, _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2Event e) {
            // A field-like event is null when it has no handlers, so invoking it without this
            // check would throw NullReferenceException whenever no handler is attached.
            if ((this.StreamConnectionStateChanged2 != null)) {
                // sender is passed through as given, not replaced with this. Every handler
                // receives the same e instance, so a change one handler makes to its public fields
                // is seen by the handlers that run after it.
                this.StreamConnectionStateChanged2(sender, e);
            }
        }
        
        internal void RaiseOnSessionIdChanged2(object sender, _IBVIPStreamHandlerEvents_SessionIdChanged2Event e) {
            // Same null-check-then-invoke pattern. Handlers run in the order they were added.
            if ((this.SessionIdChanged2 != null)) {
                this.SessionIdChanged2(sender, e);
            }
        }
        
        internal void RaiseOnPlaybackTimeChanged2(object sender, _IBVIPStreamHandlerEvents_PlaybackTimeChanged2Event e) {
            // If a handler throws, the exception leaves this method, and any handlers added after
            // it are not called for this occurrence.
            if ((this.PlaybackTimeChanged2 != null)) {
                this.PlaybackTimeChanged2(sender, e);
            }
        }
        
        internal void RaiseOnStreamRecordingStopped2(object sender, _IBVIPStreamHandlerEvents_StreamRecordingStopped2Event e) {
            if ((this.StreamRecordingStopped2 != null)) {
                this.StreamRecordingStopped2(sender, e);
            }
        }
        
        internal void RaiseOnStreamRecordingProgressChanged2(object sender, _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2Event e) {
            // The progress counters in e reach handlers untouched. Any difference from one event
            // to the next has to be computed by the handler.
            if ((this.StreamRecordingProgressChanged2 != null)) {
                this.StreamRecordingProgressChanged2(sender, e);
            }
        }
        
        internal void RaiseOnNewMediaFileCreated2(object sender, _IBVIPStreamHandlerEvents_NewMediaFileCreated2Event e) {
            if ((this.NewMediaFileCreated2 != null)) {
                this.NewMediaFileCreated2(sender, e);
            }
        }
        
        internal void RaiseOnSliceEndReached2(object sender, _IBVIPStreamHandlerEvents_SliceEndReached2Event e) {
            // Same pattern as the other Raise methods. Nothing is queued when there is no
            // subscriber, so the occurrence is simply lost.
            if ((this.SliceEndReached2 != null)) {
                this.SliceEndReached2(sender, e);
            }
        }
        
        internal void RaiseOnSearchResultAvailable2(object sender, _IBVIPStreamHandlerEvents_SearchResultAvailable2Event e) {
            if ((this.SearchResultAvailable2 != null)) {
                this.SearchResultAvailable2(sender, e);
            }
        }
        
        internal void RaiseOnSearchProgressChanged2(object sender, _IBVIPStreamHandlerEvents_SearchProgressChanged2Event e) {
            if ((this.SearchProgressChanged2 != null)) {
                this.SearchProgressChanged2(sender, e);
            }
        }
        
        internal void RaiseOnVcaConfigStateChanged2(object sender, _IBVIPStreamHandlerEvents_VcaConfigStateChanged2Event e) {
            if ((this.VcaConfigStateChanged2 != null)) {
                this.VcaConfigStateChanged2(sender, e);
            }
        }
        
        internal void RaiseOnVideoFrameSEITimeChanged2(object sender, _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2Event e) {
            if ((this.VideoFrameSEITimeChanged2 != null)) {
                this.VideoFrameSEITimeChanged2(sender, e);
            }
        }
        
        internal void RaiseOnViewTypeChanged2(object sender, _IBVIPStreamHandlerEvents_ViewTypeChanged2Event e) {
            if ((this.ViewTypeChanged2 != null)) {
                this.ViewTypeChanged2(sender, e);
            }
        }
        
        internal void RaiseOnFirstFrameReceived2(object sender, _IBVIPStreamHandlerEvents_FirstFrameReceived2Event e) {
            if ((this.FirstFrameReceived2 != null)) {
                this.FirstFrameReceived2(sender, e);
            }
        }
        
        internal void RaiseOnMouseAction2(object sender, _IBVIPStreamHandlerEvents_MouseAction2Event e) {
            // Mouse actions pass through here like any other event. Nothing marshals the call to
            // the UI thread, so a handler that touches controls must check InvokeRequired itself.
            if ((this.MouseAction2 != null)) {
                this.MouseAction2(sender, e);
            }
        }
        
        internal void RaiseOnVideoStatusChanged2(object sender, _IBVIPStreamHandlerEvents_VideoStatusChanged2Event e) {
            if ((this.VideoStatusChanged2 != null)) {
                this.VideoStatusChanged2(sender, e);
            }
        }
        
        internal void RaiseOnFileNameChanged2(object sender, _IBVIPStreamHandlerEvents_FileNameChanged2Event e) {
            // This is the last Raise method, and it follows the same pattern as the fifteen before
            // it.
            if ((this.FileNameChanged2 != null)) {
                this.FileNameChanged2(sender, e);
            }
        }
    }

    // Processed event handlers
    
    public class _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2Event {
        
        /// <summary>
        /// transactionID appears in every event argument. It matches the value returned by Render,
        /// and it lets one handler tell apart several connections on the same control.
        /// </summary>
        public uint transactionID;
        
        /// <summary>
        /// This is a raw uint with no enum or mapping in this class. A handler comparing it must
        /// use the control's own numbering.
        /// </summary>
        public uint connectionState;
        
        /// <summary>
        /// Both values are copied into public fields in parameter order. The fields stay writable
        /// afterward, because nothing makes the class immutable.
        /// </summary>
        public _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2Event(uint transactionID, uint connectionState) {
            this.transactionID = transactionID;
            this.connectionState = connectionState;
        }
    }
    
    public class _IBVIPStreamHandlerEvents_SessionIdChanged2Event {
        
        public uint transactionID;
        
        /// <summary>
        /// The sessionID is stored exactly as received, with no conversion.
        /// </summary>
        public uint sessionID;
        
        /// <summary>
        /// Stores the two values as given. No field is validated or derived in this constructor.
        /// </summary>
        public _IBVIPStreamHandlerEvents_SessionIdChanged2Event(uint transactionID, uint sessionID) {
            this.transactionID = transactionID;
            this.sessionID = sessionID;
        }
    }
    
    public class _IBVIPStreamHandlerEvents_PlaybackTimeChanged2Event {
        
        public uint transactionID;

        /// <summary>
        /// The time is given in UTC, and localTimeOffsetS is carried separately, in seconds. Local
        /// time is playbackTimeUTC plus that offset, so 10:00 UTC with an offset of 3600 reads as
        /// 11:00 local.
        /// </summary>
        public System.DateTime playbackTimeUTC;
        
        /// <summary>
        /// This is a signed int, so offsets west of UTC are negative. Under the rule above, -18000
        /// turns 10:00 UTC into 05:00 local.
        /// </summary>
        public int localTimeOffsetS;

        /// <summary>
        /// The DateTime is stored as given, and its Kind is not changed here, so the UTC meaning
        /// rests on how the value was built.
        /// </summary>
        public _IBVIPStreamHandlerEvents_PlaybackTimeChanged2Event(uint transactionID, System.DateTime playbackTimeUTC, int localTimeOffsetS) {
            this.transactionID = transactionID;
            this.playbackTimeUTC = playbackTimeUTC;
            this.localTimeOffsetS = localTimeOffsetS;
        }
    }
    
    public class _IBVIPStreamHandlerEvents_StreamRecordingStopped2Event {
        
        public uint transactionID;
        
        /// <summary>
        /// reason is a raw uint. Its values are defined by the control, not by this class.
        /// </summary>
        public uint reason;
        
        public _IBVIPStreamHandlerEvents_StreamRecordingStopped2Event(uint transactionID, uint reason) {
            this.transactionID = transactionID;
            this.reason = reason;
        }
    }
    
    public class _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2Event {
        
        public uint transactionID;
        
        /// <summary>
        /// This is a running count in kilobytes, stored in a uint. It can go up to about 4 TB
        /// before it wraps.
        /// </summary>
        public uint kBytesWritten;
        
        /// <summary>
        /// errorCount is a separate uint that is carried alongside the size counter. The two are
        /// not combined in any way.
        /// </summary>
        public uint errorCount;

        /// <summary>
        /// All three values are stored unchanged. The constructor does no checking, so a wrapped
        /// counter arrives as a small number.
        /// </summary>
        public _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2Event(uint transactionID, uint kBytesWritten, uint errorCount) {
            this.transactionID = transactionID;
            this.kBytesWritten = kBytesWritten;
            this.errorCount = errorCount;
        }
    }
    
    public class _IBVIPStreamHandlerEvents_NewMediaFileCreated2Event {
        
        public uint transactionID;
        
        /// <summary>
        /// The string is kept exactly as passed, so it can be null or empty. No path normalisation
        /// happens here.
        /// </summary>
        public string filename;

        /// <summary>
        /// The constructor copies the id and the name reference. Nothing else is derived from them.
        /// </summary>
        public _IBVIPStreamHandlerEvents_NewMediaFileCreated2Event(uint transactionID, string filename) {
            this.transactionID = transactionID;
            this.filename = filename;
        }
    }
}
