/*
 * Hosts an ActiveX video stream control on a Windows Forms surface and forwards calls to it. The
 * AxHost base creates the COM object from the class id. AttachInterfaces then casts that object
 * into the ocx field. Every public method checks that ocx is set and passes its arguments to it
 * unchanged, so calls made before the cast, or after a failed cast, throw
 * InvalidActiveXStateException. Events flow the other way: CreateSink links a multicaster built
 * around this control to the _IBVIPStreamEvents connection point, and the internal Raise methods
 * fire the matching public events for attached handlers. DetachSink drops that link.
 */
using System;
using System.Net.Sockets;


namespace AxEvleDex
{
    /// <summary>
    /// The class id attribute names the COM class that AxHost instantiates, and it carries the same
    /// value the constructor hands to the base class. DefaultEvent makes
    /// StreamConnectionStateChanged the event the forms designer wires up when none is chosen.
    /// DesignTimeVisible lets the control appear in the designer.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{f0215f4f-e441-4676-8122-9d36c1b4e66b}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("StreamConnectionStateChanged")]
    public class AxBVIPStream : System.Windows.Forms.AxHost
    { // 开始 定义AxBVIPStream类

        #region Fields 字段
        /// <summary>
        /// Typed view of the live ActiveX object. It stays null until AttachInterfaces succeeds,
        /// and each forwarding method tests it first. A null here therefore turns every call into
        /// InvalidActiveXStateException rather than a NullReferenceException deep inside the
        /// wrapper.
        /// </summary>
        private EvleDex.IBVIPStream ocx;

        /// <summary>
        /// Event sink created in CreateSink with a reference back to this control. It is the object
        /// handed to the connection point cookie, and the field keeps it reachable from the control
        /// for as long as the wrapper exists.
        /// </summary>
        private AxBVIPStreamEventMulticaster eventMulticaster;

        /// <summary>
        /// Handle for the connection point link made in CreateSink, which DetachSink uses to
        /// disconnect. It is left null if CreateSink failed before the cookie was built, and
        /// nothing in the class resets it after disconnecting.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        #endregion

        #region Constructor 构造函数
        /// <summary>
        /// The base constructor receives the class id as a bare string, matching the attribute.
        /// Creating the COM object happens inside AxHost, which later calls the AttachInterfaces
        /// and CreateSink overrides below. Until then, ocx is still null.
        /// </summary>
        public AxBVIPStream() : base("f0215f4f-e441-4676-8122-9d36c1b4e66b")
        { // 开始 定义构造函数
        } // 结束 定义构造函数
        #endregion

        #region Methods 方法
        /// <summary>
        /// Returns the version number the control reports as a raw uint. Nothing here decodes,
        /// caches or formats it.
        /// </summary>
        public virtual uint GetVersion()
        { // 开始 定义GetVersion方法
            // This is the guard repeated in every method of the class. ocx is null until
            // AttachInterfaces has cast the created object, so early calls, and calls after a
            // failed cast, stop here. The exception carries the method name and MethodInvoke as
            // the invoke kind, which tells the caller which call was attempted.
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVersion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetVersion();
        } // 结束 定义GetVersion方法
        
        /// <summary>
        /// Forwards with no arguments and changes no local state. ocx stays assigned afterwards, so
        /// the guard still passes for any later call on the same wrapper.
        /// </summary>
        public virtual void Disconnect()
        { // 开始 定义Disconnect方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disconnect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.Disconnect();
        } // 结束 定义Disconnect方法
        
        /// <summary>
        /// Hands the display object, URL, stream id and three flag words to the control in one
        /// call. None of them is validated, combined or converted here; they are passed exactly as
        /// given. Render2 and Render4 take the same trailing arguments with two or four display
        /// objects in front.
        /// </summary>
        public virtual void Render(object cameo, string uRL, uint streamId, uint connectFlags, uint receiveChannels, uint flags)
        { // 开始 定义Render方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Render", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.Render(cameo, uRL, streamId, connectFlags, receiveChannels, flags);
        } // 结束 定义Render方法
        
        /// <summary>
        /// Reads the session id from the control on every call; nothing is cached in the wrapper,
        /// so two calls can return different values.
        /// </summary>
        public virtual uint GetSessionId()
        { // 开始 定义GetSessionId方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSessionId", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetSessionId();
        } // 结束 定义GetSessionId方法
        
        /// <summary>
        /// The mode is a signed int, unlike most mode setters in this class, which take uint. It is
        /// forwarded without any range check.
        /// </summary>
        public virtual void SetOverlayMode(int overlayMode)
        { // 开始 定义SetOverlayMode方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOverlayMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetOverlayMode(overlayMode);
        } // 结束 定义SetOverlayMode方法
        
        /// <summary>
        /// Because the parameter is uint, a negative volume cannot be passed. Values above 100 are
        /// not clamped here, though, so 150 reaches the control as 150.
        /// </summary>
        public virtual void SetVolume(uint volumeInPercent)
        { // 开始 定义SetVolume方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetVolume(volumeInPercent);
        } // 结束 定义SetVolume方法
        
        /// <summary>
        /// Polls the control and returns its raw state code as a uint, without mapping it to any
        /// named value.
        /// </summary>
        public virtual uint GetConnectionState()
        { // 开始 定义GetConnectionState方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetConnectionState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetConnectionState();
        } // 结束 定义GetConnectionState方法
        /// <summary>
        /// Passes the file name, a format code, a per-file size limit and a file count to the
        /// control. No path check or unit conversion happens here, so the limit arrives in the unit
        /// its name states, exactly as the caller supplied it.
        /// </summary>
        public virtual void StartRecording(string filename, uint mediaFileFormat, uint fileSizeLimitKB, uint maximumNumberOfFiles)
        { // 开始 定义StartRecording方法
            // The same null guard as the other methods, written on one line; it behaves
            // identically.
            if ((ocx == null)) {throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartRecording", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);}
            ocx.StartRecording(filename, mediaFileFormat, fileSizeLimitKB, maximumNumberOfFiles);
        } // 结束 定义StartRecording方法
        
        /// <summary>
        /// Takes no arguments, so it carries no information about which recording to stop; that is
        /// left entirely to the control's own state.
        /// </summary>
        public virtual void StopRecording()
        { // 开始 定义StopRecording方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopRecording", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.StopRecording();
        } // 结束 定义StopRecording方法
        
        /// <summary>
        /// The seek target is split into a seconds part and a milliseconds part, and the slice
        /// bounds are given in seconds. The time offset and playback rate are signed ints, so
        /// negative values can be passed. All six values reach the control unchanged and in the
        /// same order.
        /// </summary>
        public virtual void SeekAndPlay(uint localSliceStartTimeS, uint localSliceEndTimeS, uint localSeekTimeS, uint localSeekTimeMs, int localTimeOffsetS, int playbackRate)
        { // 开始 定义SeekAndPlay方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SeekAndPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SeekAndPlay(localSliceStartTimeS, localSliceEndTimeS, localSeekTimeS, localSeekTimeMs, localTimeOffsetS, playbackRate);
        } // 结束 定义SeekAndPlay方法
        
        /// <summary>
        /// The playback rate is a signed int forwarded as is, the same type SeekAndPlay uses for
        /// its rate argument.
        /// </summary>
        public virtual void Play(int playbackRate)
        { // 开始 定义Play方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Play", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.Play(playbackRate);
        } // 结束 定义Play方法
        
        /// <summary>
        /// Returns whatever success flag the control reports for writing one frame to the file. A
        /// false result comes back as a value, not an exception, so callers have to check it
        /// themselves.
        /// </summary>
        public virtual bool CaptureSingleFrame(string filename)
        { // 开始 定义CaptureSingleFrame方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptureSingleFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.CaptureSingleFrame(filename);
        } // 结束 定义CaptureSingleFrame方法
        
        /// <summary>
        /// Has no arguments and returns nothing, so this call itself reports no progress or
        /// outcome.
        /// </summary>
        public virtual void DownloadVcaConfig()
        { // 开始 定义DownloadVcaConfig方法
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DownloadVcaConfig", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.DownloadVcaConfig();
        } // 结束 定义DownloadVcaConfig方法
        
        /// <summary>
        /// Mirrors DownloadVcaConfig with the same shape: no arguments, no result, and the same
        /// null guard.
        /// </summary>
        public virtual void UploadVcaConfig()
        { // 开始 定义UploadVcaConfig方法
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UploadVcaConfig", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.UploadVcaConfig();
        } // 结束 定义UploadVcaConfig方法
        /// <summary>
        /// Five values go straight to the control. The language is a string passed unchanged; the
        /// display mode, the two ids and the mode are raw uints with no checks.
        /// </summary>
        public virtual void ConfigureVca(uint displayMode, uint viprocId, uint pluginID, uint mode, string language)
        { // 开始 定义ConfigureVca方法
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConfigureVca", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }// 结束 if分支

            ocx.ConfigureVca(displayMode, viprocId, pluginID, mode, language);
        } // 结束 定义ConfigureVca方法
        
        /// <summary>
        /// Returns the id as a raw uint; the wrapper does not keep it between calls.
        /// </summary>
        public virtual uint GetViprocId()
        { // 开始 定义GetViprocId方法
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetViprocId", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetViprocId();
        } // 结束 定义GetViprocId方法
        
        /// <summary>
        /// Polls the current configuration state code; the value is not translated or stored here.
        /// </summary>
        public virtual uint GetVcaConfigState()
        { // 开始 定义GetVcaConfigState方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVcaConfigState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetVcaConfigState();
        } // 结束 定义GetVcaConfigState方法
        
        /// <summary>
        /// Options are addressed by name as strings, and the value also comes back as a string. The
        /// wrapper neither checks the name nor parses the result.
        /// </summary>
        public virtual string GetOption(string option)
        { // 开始 定义GetOption方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetOption(option);
        } // 结束 定义GetOption方法
        
        /// <summary>
        /// Both the option name and the value are strings passed through untouched. Which names and
        /// formats are accepted is decided entirely by the control.
        /// </summary>
        public virtual void SetOption(string option, string value)
        { // 开始 定义SetOption方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetOption(option, value);
        } // 结束 定义SetOption方法
        
        /// <summary>
        /// A single flag for the whole control; SetFullScreenMode_i below takes an index for one
        /// display.
        /// </summary>
        public virtual void SetFullScreenMode(bool fullScreen)
        { // 开始 定义SetFullScreenMode方法
            if ((ocx == null)) { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetFullScreenMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetFullScreenMode(fullScreen);
        } // 结束 定义SetFullScreenMode方法

        /// <summary>
        /// The configuration is passed as an XML string without parsing, and the COM port number is
        /// a signed int. The wrapper does no port validation.
        /// </summary>
        public virtual void SetController(string modelName, string xmlConfig, int comPortNumber)
        { // 开始 定义SetController方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetController", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetController(modelName, xmlConfig, comPortNumber);
        } // 结束 定义SetController方法

        /// <summary>
        /// Returns the control's own answer each time it is called; no state about it is kept in
        /// the wrapper.
        /// </summary>
        public virtual bool GetIsControllable()
        { // 开始 定义GetIsControllable方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetIsControllable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetIsControllable();
        } // 结束 定义GetIsControllable方法


        /// <summary>
        /// Five signed speeds travel in one call. To change one axis, the caller must still supply
        /// values for the other four.
        /// </summary>
        public virtual void PTZIF(int panSpeed, int tiltSpeed, int zoomSpeed, int irisSpeed, int focusSpeed)
        { // 开始 定义PTZIF方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PTZIF", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.PTZIF(panSpeed, tiltSpeed, zoomSpeed, irisSpeed, focusSpeed);
        } // 结束 定义PTZIF方法

        /// <summary>
        /// The preset number is a signed int, the same type SetPreset takes, and it is forwarded
        /// without a range check.
        /// </summary>
        public virtual void GotoPreset(int preset)
        { // 开始 定义GotoPreset方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GotoPreset", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.GotoPreset(preset);
        } // 结束 定义GotoPreset方法

        /// <summary>
        /// Takes the same preset argument as GotoPreset but calls a different method on the
        /// control.
        /// </summary>
        public virtual void SetPreset(int preset)
        { // 开始 定义SetPreset方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPreset", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetPreset(preset);
        } // 结束 定义SetPreset方法

        /// <summary>
        /// Both the command and the function code are signed ints passed through unchanged.
        /// </summary>
        public virtual void SendCommand(int command, int functionCode)
        { // 开始 定义SendCommand方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SendCommand", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SendCommand(command, functionCode);
        } // 结束 定义SendCommand方法

        /// <summary>
        /// Both results come back through out parameters filled by the COM call. When the guard
        /// throws, they are never assigned, which C# allows because the method then exits by
        /// exception.
        /// </summary>
        public virtual void GetVideoFrameSEITime(out uint localTimeS, out uint localTimeMs)
        { // 开始 定义GetVideoFrameSEITime方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVideoFrameSEITime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.GetVideoFrameSEITime(out localTimeS, out localTimeMs);
        } // 结束 定义GetVideoFrameSEITime方法

        /// <summary>
        /// wParam and lParam are declared ulong, so they are 64 bits wide whatever the process
        /// bitness, and both are forwarded unchanged.
        /// </summary>
        public virtual void PostWindowMessage(uint message, ulong wParam, ulong lParam)
        { // 开始 定义PostWindowMessage方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PostWindowMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.PostWindowMessage(message, wParam, lParam);
        } // 结束 定义PostWindowMessage方法

        /// <summary>
        /// Returns the raw view type code as a uint.
        /// </summary>
        public virtual uint GetViewType()
        { // 开始 定义GetViewType方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetViewType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetViewType();
        } // 结束 定义GetViewType方法

        /// <summary>
        /// The three XYS values are fetched by separate calls. Reading all three takes three round
        /// trips to the control, and nothing here ties them to the same moment if the view changes
        /// in between.
        /// </summary>
        public virtual double GetXYS_X()
        { // 开始 定义GetXYS_X方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_X", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetXYS_X();
        } // 结束 定义GetXYS_X方法

        /// <summary>
        /// Second of the three separate XYS reads; it has the same guard and no caching.
        /// </summary>
        public virtual double GetXYS_Y()
        { // 开始 定义GetXYS_Y方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_Y", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetXYS_Y();
        } // 结束 定义GetXYS_Y方法

        /// <summary>
        /// Third of the separate XYS reads; it is a double like the other two.
        /// </summary>
        public virtual double GetXYS_S()
        { // 开始 定义GetXYS_S方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_S", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetXYS_S();
        } // 结束 定义GetXYS_S方法

        /// <summary>
        /// Unlike the getters, the three values are set together in one call, so they reach the
        /// control as one consistent triple.
        /// </summary>
        public virtual void SetXYS(double xCenter, double yCenter, double scale)
        { // 开始 定义SetXYS方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetXYS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetXYS(xCenter, yCenter, scale);
        } // 结束 定义SetXYS方法

        /// <summary>
        /// The PTS values follow the same pattern as XYS: three separate getters and one combined
        /// setter.
        /// </summary>
        public virtual double GetPTS_P()
        { // 开始 定义GetPTS_P方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_P", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetPTS_P();
        } // 结束 定义GetPTS_P方法

        /// <summary>
        /// Second of the separate PTS reads; it is independent of the other two calls.
        /// </summary>
        public virtual double GetPTS_T()
        { // 开始 定义GetPTS_T方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_T", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetPTS_T();
        } // 结束 定义GetPTS_T方法

        /// <summary>
        /// Third PTS read; it is a separate round trip like the other two.
        /// </summary>
        public virtual double GetPTS_S()
        { // 开始 定义GetPTS_S方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_S", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetPTS_S();
        } // 结束 定义GetPTS_S方法

        /// <summary>
        /// Sets pan, tilt and scale in one call, so the control receives all three at once rather
        /// than one at a time.
        /// </summary>
        public virtual void SetPTS(double pan, double tilt, double scale)
        { // 开始 定义SetPTS方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPTS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetPTS(pan, tilt, scale);
        } // 结束 定义SetPTS方法

        /// <summary>
        /// Returns the dewarping mode as a raw uint, the same type SetDewarpingMode accepts.
        /// </summary>
        public virtual uint GetDewarpingMode()
        { // 开始 定义GetDewarpingMode方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDewarpingMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            return ocx.GetDewarpingMode();
        } // 结束 定义GetDewarpingMode方法

        /// <summary>
        /// The mode is forwarded without checking it against any set of known values.
        /// </summary>
        public virtual void SetDewarpingMode(uint mode)
        { // 开始 定义SetDewarpingMode方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDewarpingMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetDewarpingMode(mode);
        } // 结束 定义SetDewarpingMode方法

        /// <summary>
        /// The rectangle arrives as four doubles in x, y, width, height order. No normalisation or
        /// bounds check happens here.
        /// </summary>
        public virtual void SetView(double x, double y, double width, double height)
        { // 开始 定义SetView方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetView", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetView(x, y, width, height);
        } // 结束 定义SetView方法

        /// <summary>
        /// The two display objects are passed in the given order, followed by the same stream
        /// arguments Render takes.
        /// </summary>
        public virtual void Render2(object cameo1, object cameo2, string uRL, uint streamId, uint connectFlags, uint receiveChannels, uint flags)
        { // 开始 定义Render2方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Render2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.Render2(cameo1, cameo2, uRL, streamId, connectFlags, receiveChannels, flags);
        } // 结束 定义Render2方法

        /// <summary>
        /// The four display objects keep their argument order when passed to the control, followed
        /// by the same stream arguments Render takes.
        /// </summary>
        public virtual void Render4(object cameo1, object cameo2, object cameo3, object cameo4, string uRL, uint streamId, uint connectFlags, uint receiveChannels, uint flags)
        { // 开始 定义Render4方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Render4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.Render4(cameo1, cameo2, cameo3, cameo4, uRL, streamId, connectFlags, receiveChannels, flags);
        } // 结束 定义Render4方法

        #region SetFullScreenMode_i方法
        /// <summary>
        /// SetFullScreenMode_i方法，设置4个video"界面全屏模式"
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        /// <param name="fullScreen">是否全屏显示："是"  "否"</param>
        public virtual void SetFullScreenMode_i(uint oneBasedCameoIndex, bool fullScreen)
        { // 开始 定义SetFullScreenMode_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetFullScreenMode_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支
            // The index is not checked against the documented range here, so 0 or 5 goes to the
            // control as is.
            ocx.SetFullScreenMode_i(oneBasedCameoIndex, fullScreen);
        } // 结束 定义SetFullScreenMode_i方法
        #endregion

        #region GetXYS_X_i 方法
        /// <summary>
        /// GetXYS_X_i 方法
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        public virtual double GetXYS_X_i(uint oneBasedCameoIndex)
        { // 开始 定义GetXYS_X_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_X_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // The per-display getters take the same one-based index and forward it unchecked, as
            // the single-view GetXYS_X does without one.
            return ocx.GetXYS_X_i(oneBasedCameoIndex);
        } // 结束 定义GetXYS_X_i方法
        #endregion

        #region GetXYS_Y_i方法
        /// <summary>
        /// GetXYS_Y_i方法
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        public virtual double GetXYS_Y_i(uint oneBasedCameoIndex)
        { // 开始 定义GetXYS_Y_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_Y_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // Same unchecked index handling as GetXYS_X_i.
            return ocx.GetXYS_Y_i(oneBasedCameoIndex);
        } // 结束 定义GetXYS_Y_i方法
        #endregion

        #region GetXYS_S_i 方法
        /// <summary>
        /// GetXYS_S_i 方法
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        public virtual double GetXYS_S_i(uint oneBasedCameoIndex)
        { // 开始 定义GetXYS_S_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXYS_S_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // Same unchecked index handling as the other indexed XYS getters.
            return ocx.GetXYS_S_i(oneBasedCameoIndex);
        } // 结束 定义GetXYS_S_i方法
        #endregion

        #region SetXYS_i方法 
        /// <summary>
        /// SetXYS_i方法
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        /// <param name="xCenter"></param>
        /// <param name="yCenter"></param>
        /// <param name="scale"></param>
        public virtual void SetXYS_i(uint oneBasedCameoIndex, double xCenter, double yCenter, double scale)
        { // 开始 定义SetXYS_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetXYS_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // Sets all three values for one display in a single call; the index is passed
            // unchecked.
            ocx.SetXYS_i(oneBasedCameoIndex, xCenter, yCenter, scale);
        } // 结束 定义SetXYS_i方法
        #endregion

        #region GetPTS_P_i方法
        /// <summary>
        /// GetPTS_P_i方法
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        public virtual double GetPTS_P_i(uint oneBasedCameoIndex)
        { // 开始 定义GetPTS_P_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_P_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // Indexed form of GetPTS_P; the index is forwarded as given.
            return ocx.GetPTS_P_i(oneBasedCameoIndex);
        } // 结束 定义GetPTS_P_i方法
        #endregion

        #region GetPTS_T_i方法
        /// <summary>
        /// GetPTS_T_i方法
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        public virtual double GetPTS_T_i(uint oneBasedCameoIndex)
        { // 开始 定义GetPTS_T_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_T_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // Indexed form of GetPTS_T; the index is forwarded as given.
            return ocx.GetPTS_T_i(oneBasedCameoIndex);
        } // 结束 定义GetPTS_T_i方法
        #endregion

        #region GetPTS_S_i 方法
        /// <summary>
        /// GetPTS_S_i方法
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        public virtual double GetPTS_S_i(uint oneBasedCameoIndex)
        { // 开始 定义GetPTS_S_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPTS_S_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // Indexed form of GetPTS_S; the index is forwarded as given.
            return ocx.GetPTS_S_i(oneBasedCameoIndex);
        } // 结束 定义GetPTS_S_i方法
        #endregion

        #region SetPTS_i方法
        /// <summary>
        /// SetPTS_i方法
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        public virtual void SetPTS_i(uint oneBasedCameoIndex, double pan, double tilt, double scale)
        { // 开始 定义SetPTS_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPTS_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // Indexed form of SetPTS; the index and all three values go out in one call.
            ocx.SetPTS_i(oneBasedCameoIndex, pan, tilt, scale);
        } // 结束 定义SetPTS_i方法
        #endregion

        #region SetView_i方法
        /// <summary>
        /// SetView_i方法
        /// </summary>
        /// <param name="oneBasedCameoIndex">序列号：1-4</param>
        public virtual void SetView_i(uint oneBasedCameoIndex, double x, double y, double width, double height)
        { // 开始 定义SetView_i方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetView_i", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // Indexed form of SetView; the rectangle and the index are forwarded unchecked.
            ocx.SetView_i(oneBasedCameoIndex, x, y, width, height);
        } // 结束 定义SetView_i方法
        #endregion

        /// <summary>
        /// The click mode is a raw uint forwarded without a range check.
        /// </summary>
        public virtual void SetClickMode(uint clickMode)
        { // 开始 定义SetClickMode方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetClickMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetClickMode(clickMode);
        } // 结束 定义SetClickMode方法

        /// <summary>
        /// Takes both a one-based index and a display object, and passes both to the control. The
        /// wrapper does not decide which one the control uses.
        /// </summary>
        public virtual void SetBackColor(uint oneBasedCameoIndex, uint color, object cameo)
        { // 开始 定义SetBackColor方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetBackColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            ocx.SetBackColor(oneBasedCameoIndex, color, cameo);
        } // 结束 定义SetBackColor方法

        #region SetLatencyControlMode方法
        /// <summary>
        /// SetLatencyControlMode方法
        /// </summary>
        /// <param name="mode">播放延迟控制模式</param>
        public virtual void SetLatencyControlMode(uint mode)
        { // 开始 定义SetLatencyControlMode方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetLatencyControlMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支

            // The mode is a raw uint with no validation, matching the type GetLatencyControlMode
            // returns.
            ocx.SetLatencyControlMode(mode);
        } // 结束 定义SetLatencyControlMode方法
        #endregion

        #region GetLatencyControlMode方法
        public virtual uint GetLatencyControlMode()
        { // 开始 定义GetLatencyControlMode方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetLatencyControlMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支
            // Returns the mode as the control reports it, not a value remembered from the last
            // SetLatencyControlMode call.
            return ocx.GetLatencyControlMode();
        } // 结束 定义GetLatencyControlMode方法
        #endregion

        #region  FreezeFrame方法
        /// <summary>
        /// 设置暂停/播放
        /// </summary>
        /// <param name="video">视频播放/暂停</param>
        /// <param name="vca">vca播放暂停</param>
        public virtual void FreezeFrame(bool video, bool vca)
        { // 开始 定义FreezeFrame方法
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FreezeFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支
            // The video and VCA flags travel in one call. The signature requires the desired state
            // of both each time, even when only one of them is meant to change.
            ocx.FreezeFrame(video, vca);
        }
        #endregion

        #region InitBackground方法
        /// <summary>
        /// 图片填充
        /// </summary>
        /// <param name="cameo">显示窗口</param>
        /// <param name="backgroundPicture">背景图片</param>
        public virtual void InitBackground(object cameo, object backgroundPicture)
        {
            if ((ocx == null))
            { // 开始 if分支
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InitBackground", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            } // 结束 if分支
            // Both arguments are typed object, so no type check happens in the wrapper; whatever
            // is passed goes to the control as is.
            ocx.InitBackground(cameo, backgroundPicture);
        }
        #endregion
        #endregion
        #region Eventsets声明事件
        /// <summary>
        /// These are field-like events. Each backing delegate is null until a handler subscribes,
        /// which is why every Raise method below tests for null before invoking.
        /// </summary>
        public event _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler StreamConnectionStateChanged;

        /// <summary>
        /// Like every event here, it is fired only through its matching internal Raise method
        /// further down.
        /// </summary>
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

        /// <summary>
        /// This is the last of the sixteen declared events. Each one has exactly one matching Raise
        /// method in the region at the end of the class.
        /// </summary>
        public event _IBVIPStreamEvents_FileNameChangedEventHandler FileNameChanged;
        #endregion
        #region AttachInterfaces和CreateSink方法
        #region CreateSink方法
        /// <summary>
        /// CreateSink方法
        /// </summary>
        protected override void CreateSink()
        { // 开始 定义CreateSink方法
            // The multicaster is created before the cookie because the cookie registers it as the
            // sink. The cookie also reads ocx, so this step depends on AttachInterfaces having
            // already set it. Any exception here is caught and dropped: method calls still work,
            // but no connection is made, and cookie may stay null.
            try
            {
                eventMulticaster = new AxBVIPStreamEventMulticaster(this);
                // The typeof argument selects the _IBVIPStreamEvents connection point on the COM
                // object. The sink passed in must implement that interface for the connection to
                // be made.
                cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IBVIPStreamEvents));
            }
            // 开始 异常处理
            catch (System.Exception)
            {
            }
        }
        #endregion
        #region DetachSink方法
        /// <summary>
        /// DetachSink方法
        /// </summary>
        protected override void DetachSink()
        { // 开始 定义DetachSink方法
            // If CreateSink failed, cookie is null and this call throws, which the catch absorbs.
            // Neither field is cleared afterwards, so both keep referencing the old objects.
            try
            { // 开始 try开始
                cookie.Disconnect();
            }
            // 开始 异常处理
            catch (System.Exception)
            {
            }
        } // 结束 定义DetachSink方法
        #endregion
        #region AttachInterfaces方法
        /// <summary>
        /// AttachInterfaces方法,得到原生的Activex控件对象
        /// </summary>
        protected override void AttachInterfaces()
        { // 开始 定义AttachInterfaces方法
            try
            {
                // GetOcx returns the underlying COM object, and the cast fails if that object
                // lacks the IBVIPStream interface. The caught exception then leaves ocx null,
                // which every forwarding method reports as InvalidActiveXStateException.
                ocx = (EvleDex.IBVIPStream)GetOcx();
            } // 开始 异常处理
            catch (System.Exception)
            {
            }
        } // 结束 定义AttachInterfaces方法
        #endregion
        #endregion
        #region On***EventMulticaster方法
        /// <summary>
        /// These Raise methods are internal, so only code in this assembly that holds a reference
        /// to the control can fire the public events, as the multicaster built in CreateSink does.
        /// The sender and event arguments pass through unchanged.
        /// </summary>
        internal void RaiseOnStreamConnectionStateChanged(object sender, _IBVIPStreamEvents_StreamConnectionStateChangedEvent e)
        {
            // The null test makes raising with no subscribers a no-op. When handlers exist, they
            // run synchronously on the calling thread, in the order they subscribed.
            if (this.StreamConnectionStateChanged != null) this.StreamConnectionStateChanged(sender, e);
        } // 结束 定义RaiseOnStreamConnectionStateChanged方法
        internal void RaiseOnSessionIdChanged(object sender, _IBVIPStreamEvents_SessionIdChangedEvent e)
        {
            if (this.SessionIdChanged != null) this.SessionIdChanged(sender, e);
        } // 结束 定义RaiseOnSessionIdChanged方法
        internal void RaiseOnPlaybackTimeChanged(object sender, _IBVIPStreamEvents_PlaybackTimeChangedEvent e)
        {
            if (this.PlaybackTimeChanged != null) this.PlaybackTimeChanged(sender, e);
        } // 结束 定义RaiseOnPlaybackTimeChanged方法
        /// <summary>
        /// Same pattern: the sender is passed as given rather than replaced with this control.
        /// </summary>
        internal void RaiseOnStreamRecordingStopped(object sender, _IBVIPStreamEvents_StreamRecordingStoppedEvent e)
        {
            if (this.StreamRecordingStopped != null) this.StreamRecordingStopped(sender, e);
        } // 结束 定义RaiseOnStreamRecordingStopped方法
        internal void RaiseOnStreamRecordingProgressChanged(object sender, _IBVIPStreamEvents_StreamRecordingProgressChangedEvent e)
        {
            if (this.StreamRecordingProgressChanged != null) this.StreamRecordingProgressChanged(sender, e);  
        } // 结束 定义RaiseOnStreamRecordingProgressChanged方法
        internal void RaiseOnNewMediaFileCreated(object sender, _IBVIPStreamEvents_NewMediaFileCreatedEvent e)
        {
            if (this.NewMediaFileCreated != null) this.NewMediaFileCreated(sender, e);
        } // 结束 定义RaiseOnNewMediaFileCreated方法
        internal void RaiseOnSliceEndReached(object sender, _IBVIPStreamEvents_SliceEndReachedEvent e)
        {
            if (this.SliceEndReached != null) this.SliceEndReached(sender, e);
        } // 结束 定义RaiseOnSliceEndReached方法
        internal void RaiseOnSearchResultAvailable(object sender, _IBVIPStreamEvents_SearchResultAvailableEvent e)
        {
            // Raises nothing and returns quietly when no handler is attached, like every Raise
            // method in this region.
            if (this.SearchResultAvailable != null) this.SearchResultAvailable(sender, e);
           
        } // 结束 定义RaiseOnSearchResultAvailable方法
        internal void RaiseOnSearchProgressChanged(object sender, _IBVIPStreamEvents_SearchProgressChangedEvent e)
        {
            if (this.SearchProgressChanged != null) this.SearchProgressChanged(sender, e);
           
        } // 结束 定义RaiseOnSearchProgressChanged方法
        internal void RaiseOnVcaConfigStateChanged(object sender, _IBVIPStreamEvents_VcaConfigStateChangedEvent e)
        {
            if (this.VcaConfigStateChanged != null) this.VcaConfigStateChanged(sender, e);
        } // 结束 定义RaiseOnVcaConfigStateChanged方法
        internal void RaiseOnVideoFrameSEITimeChanged(object sender, _IBVIPStreamEvents_VideoFrameSEITimeChangedEvent e)
        {
            if (this.VideoFrameSEITimeChanged != null) this.VideoFrameSEITimeChanged(sender, e);
        } // 结束 定义RaiseOnVideoFrameSEITimeChanged方法
        internal void RaiseOnViewTypeChanged(object sender, _IBVIPStreamEvents_ViewTypeChangedEvent e)
        {
            if (this.ViewTypeChanged != null) this.ViewTypeChanged(sender, e);
        } // 结束 定义RaiseOnViewTypeChanged方法
        internal void RaiseOnFirstFrameReceived(object sender, _IBVIPStreamEvents_FirstFrameReceivedEvent e)
        {
            if (this.FirstFrameReceived != null) this.FirstFrameReceived(sender, e);
        } // 结束 定义RaiseOnFirstFrameReceived方法
        /// <summary>
        /// The mouse event arguments come from the caller untouched; no coordinate translation
        /// happens here.
        /// </summary>
        internal void RaiseOnMouseAction(object sender, _IBVIPStreamEvents_MouseActionEvent e)
        {
            if (this.MouseAction != null) this.MouseAction(sender, e);
        } // 结束 定义RaiseOnMouseAction方法
        internal void RaiseOnVideoStatusChanged(object sender, _IBVIPStreamEvents_VideoStatusChangedEvent e)
        {
            if (this.VideoStatusChanged != null) this.VideoStatusChanged(sender, e);
        } // 结束 定义RaiseOnVideoStatusChanged方法
        internal void RaiseOnFileNameChanged(object sender, _IBVIPStreamEvents_FileNameChangedEvent e)
        {
            // The last Raise method follows the same null-check-then-invoke pattern; an exception
            // thrown by a handler propagates back to whoever called this method.
            if (this.FileNameChanged != null) this.FileNameChanged(sender, e); 
        } // 结束 定义RaiseOnFileNameChanged方法
        #endregion
    } // 结束 定义AxBVIPStream类

} // 结束 定义AxEvleDex命名空间
