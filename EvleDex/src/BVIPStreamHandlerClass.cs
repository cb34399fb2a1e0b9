/*
 * Declares a managed proxy for a natively implemented COM class. The runtime forwards each extern
 * member to the underlying object, so no managed logic runs here. A caller gets a uint from
 * Render, Render2 or Render4 and passes it as TransactionID to the per-connection calls for
 * playback, recording, camera control, view geometry and VCA settings, and finally to Disconnect.
 * GetVersion, InitBackground and the three Render calls are the only methods that take no
 * TransactionID. The members ending in _i address one view of a multi-view connection. The events
 * at the end deliver native notifications through the source interface named in the class
 * attributes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
	/// <summary>
	/// The trailing double null terminates the list of source interface names the runtime reads for
	/// event sinks; dropping it breaks event hookup.
	/// </summary>
	[ComSourceInterfaces("EvleDex._IBVIPStreamHandlerEvents\0\0")]
	[Guid("4631C64C-544F-47DD-B5DB-2566173AE853")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class BVIPStreamHandlerClass : IBVIPStreamHandler, BVIPStreamHandler, _IBVIPStreamHandlerEvents_Event
	{
		/// <summary>
		/// Every member is dispatched by DispId, so changing a number or reordering signatures
		/// binds calls to the wrong native method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern uint GetVersion();

		/// <summary>
		/// Accepts the id returned by a Render call; with a void signature, a failing native call
		/// can only reach the caller as an exception raised by COM interop.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Disconnect([In] uint TransactionID);

		/// <summary>
		/// Returns a transaction id that the other members take as their first argument to address
		/// this connection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern uint Render([In][MarshalAs(UnmanagedType.IUnknown)] object cameo, [In][MarshalAs(UnmanagedType.BStr)] string URL, [In] uint StreamId, [In] uint connectFlags, [In] uint receiveChannels, [In] uint Flags);

		/// <summary>
		/// Returns a uint that is distinct from the transaction id; both have the same type, so the
		/// compiler will not catch one passed where the other is expected.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern uint GetSessionId([In] uint TransactionID);

		/// <summary>
		/// OverlayMode is a signed int, while most other mode arguments here are uint; the value
		/// crosses to native code unchecked.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void SetOverlayMode([In] uint TransactionID, [In] int OverlayMode);

		/// <summary>
		/// Because it is a uint, the volume cannot be negative, but values above 100 are not
		/// rejected by this wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void SetVolume([In] uint TransactionID, [In] uint volumeInPercent);

		/// <summary>
		/// The state comes back as a raw uint with no enum mapping in managed code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern uint GetConnectionState([In] uint TransactionID);

		/// <summary>
		/// File size limit is in kilobytes; format, size and file count are passed through
		/// unchecked as unsigned values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void StartRecording([In] uint TransactionID, [In][MarshalAs(UnmanagedType.BStr)] string Filename, [In] uint mediaFileFormat, [In] uint FileSizeLimitKB, [In] uint MaximumNumberOfFiles);

		/// <summary>
		/// Takes only the transaction id, so stopping needs no file name or handle from
		/// StartRecording.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void StopRecording([In] uint TransactionID);

		/// <summary>
		/// Times are local seconds with a separate millisecond part; only the offset and rate are
		/// signed, so a negative rate is representable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void SeekAndPlay([In] uint TransactionID, [In] uint localSliceStartTimeS, [In] uint localSliceEndTimeS, [In] uint localSeekTimeS, [In] uint localSeekTimeMs, [In] int localTimeOffsetS, [In] int PlaybackRate);

		/// <summary>
		/// PlaybackRate is a signed int as in SeekAndPlay, but Play takes none of the time
		/// arguments that SeekAndPlay does.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void Play([In] uint TransactionID, [In] int PlaybackRate);

		/// <summary>
		/// Filename is marshalled as a BSTR, so a null string arrives natively as a null BSTR; the
		/// bool result is the call's only success indicator apart from an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern bool CaptureSingleFrame([In] uint TransactionID, [In][MarshalAs(UnmanagedType.BStr)] string Filename);

		/// <summary>
		/// The only parameter is the id, so no configuration data crosses the boundary in this call
		/// or in UploadVcaConfig; GetVcaConfigState reads a state value back as a uint.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void DownloadVcaConfig([In] uint TransactionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void UploadVcaConfig([In] uint TransactionID);

		/// <summary>
		/// The four numeric arguments are uint and passed through unchecked; Language is the only
		/// string, sent as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void ConfigureVca([In] uint TransactionID, [In] uint DisplayMode, [In] uint ViprocId, [In] uint PluginID, [In] uint Mode, [In][MarshalAs(UnmanagedType.BStr)] string Language);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern uint GetViprocId([In] uint TransactionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern uint GetVcaConfigState([In] uint TransactionID);

		/// <summary>
		/// The marshaller converts the returned BSTR to a managed string and frees the native copy;
		/// a null BSTR comes back as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetOption([In] uint TransactionID, [In][MarshalAs(UnmanagedType.BStr)] string Option);

		/// <summary>
		/// Option and Value are both free-form BSTRs; nothing here validates the option name, so an
		/// unknown key is left to the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void SetOption([In] uint TransactionID, [In][MarshalAs(UnmanagedType.BStr)] string Option, [In][MarshalAs(UnmanagedType.BStr)] string Value);

		/// <summary>
		/// Has no view index; SetFullScreenMode_i is the variant that names one view of a Render2
		/// or Render4 connection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void SetFullScreenMode([In] uint TransactionID, [In] bool fullScreen);

		/// <summary>
		/// ModelName and XmlConfig go over as BSTRs and ComPortNumber as a signed int; none is
		/// checked before the native call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void SetController([In] uint TransactionID, [In][MarshalAs(UnmanagedType.BStr)] string ModelName, [In][MarshalAs(UnmanagedType.BStr)] string XmlConfig, [In] int ComPortNumber);

		/// <summary>
		/// Nothing in this wrapper requires calling this before the PTZ, preset or command methods;
		/// any such order is left to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern bool GetIsControllable([In] uint TransactionID);

		/// <summary>
		/// All five speeds are signed ints forwarded without range checks.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void PTZIF([In] uint TransactionID, [In] int PanSpeed, [In] int TiltSpeed, [In] int ZoomSpeed, [In] int irisSpeed, [In] int focusSpeed);

		/// <summary>
		/// GotoPreset and SetPreset take the same int preset argument, and no bounds are applied to
		/// it here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void GotoPreset([In] uint TransactionID, [In] int Preset);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void SetPreset([In] uint TransactionID, [In] int Preset);

		/// <summary>
		/// Command and FunctionCode are raw ints with no validation in this wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern void SendCommand([In] uint TransactionID, [In] int Command, [In] int FunctionCode);

		/// <summary>
		/// Both results come back through out parameters, seconds and milliseconds kept separate as
		/// in the seek call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern void GetVideoFrameSEITime([In] uint TransactionID, out uint localTimeS, out uint localTimeMs);

		/// <summary>
		/// wParam and lParam are marshalled as 64-bit values regardless of process bitness.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void PostWindowMessage([In] uint TransactionID, [In] uint Message, [In] ulong wParam, [In] ulong lParam);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern uint GetViewType([In] uint TransactionID);

		/// <summary>
		/// X, Y and S come from three separate getters, while SetXYS writes all three at once, so
		/// changing one value means reading all three first.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		public virtual extern double GetXYS_X([In] uint TransactionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern double GetXYS_Y([In] uint TransactionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		public virtual extern double GetXYS_S([In] uint TransactionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		public virtual extern void SetXYS([In] uint TransactionID, [In] double xCenter, [In] double yCenter, [In] double Scale);

		/// <summary>
		/// Pan, tilt and scale follow the same split of three getters and one setter: to change
		/// only the tilt, read P and S, then call SetPTS with those two and the new tilt.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		public virtual extern double GetPTS_P([In] uint TransactionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		public virtual extern double GetPTS_T([In] uint TransactionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern double GetPTS_S([In] uint TransactionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		public virtual extern void SetPTS([In] uint TransactionID, [In] double Pan, [In] double Tilt, [In] double Scale);

		/// <summary>
		/// The dewarping mode is a plain uint in both directions, with no enum mapping on either
		/// side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		public virtual extern uint GetDewarpingMode([In] uint TransactionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		public virtual extern void SetDewarpingMode([In] uint TransactionID, [In] uint Mode);

		/// <summary>
		/// Position and size are doubles with no range check; this form has no view index, unlike
		/// SetView_i.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern void SetView([In] uint TransactionID, [In] double X, [In] double Y, [In] double width, [In] double height);

		/// <summary>
		/// Same as Render but feeds two views; the returned transaction id covers all of them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		public virtual extern uint Render2([In][MarshalAs(UnmanagedType.IUnknown)] object cameo1, [In][MarshalAs(UnmanagedType.IUnknown)] object cameo2, [In][MarshalAs(UnmanagedType.BStr)] string URL, [In] uint StreamId, [In] uint connectFlags, [In] uint receiveChannels, [In] uint Flags);

		/// <summary>
		/// Four-view variant; the per-view members below select a view by a one-based index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		public virtual extern uint Render4([In][MarshalAs(UnmanagedType.IUnknown)] object cameo1, [In][MarshalAs(UnmanagedType.IUnknown)] object cameo2, [In][MarshalAs(UnmanagedType.IUnknown)] object cameo3, [In][MarshalAs(UnmanagedType.IUnknown)] object cameo4, [In][MarshalAs(UnmanagedType.BStr)] string URL, [In] uint StreamId, [In] uint connectFlags, [In] uint receiveChannels, [In] uint Flags);

		/// <summary>
		/// The index is one-based, so 1 selects the first view passed to Render2 or Render4.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		public virtual extern void SetFullScreenMode_i([In] uint TransactionID, [In] uint oneBasedCameoIndex, [In] bool fullScreen);

		/// <summary>
		/// Index 1 names the first view, so a Render2 connection has views 1 and 2 and a Render4
		/// connection has views 1 to 4; nothing here rejects 0 or larger values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		public virtual extern double GetXYS_X_i([In] uint TransactionID, [In] uint oneBasedCameoIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		public virtual extern double GetXYS_Y_i([In] uint TransactionID, [In] uint oneBasedCameoIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		public virtual extern double GetXYS_S_i([In] uint TransactionID, [In] uint oneBasedCameoIndex);

		/// <summary>
		/// Writes the center and scale of one view together, while the per-view getters above read
		/// them one at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		public virtual extern void SetXYS_i([In] uint TransactionID, [In] uint oneBasedCameoIndex, [In] double xCenter, [In] double yCenter, [In] double Scale);

		/// <summary>
		/// Pan, tilt and scale are read separately per view, so a get of P, T and S is three calls
		/// that may see different states.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(48)]
		public virtual extern double GetPTS_P_i([In] uint TransactionID, [In] uint oneBasedCameoIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(49)]
		public virtual extern double GetPTS_T_i([In] uint TransactionID, [In] uint oneBasedCameoIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		public virtual extern double GetPTS_S_i([In] uint TransactionID, [In] uint oneBasedCameoIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		public virtual extern void SetPTS_i([In] uint TransactionID, [In] uint oneBasedCameoIndex, [In] double Pan, [In] double Tilt, [In] double Scale);

		/// <summary>
		/// Per-view counterpart of SetView; the index follows the same one-based rule as the other
		/// _i members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		public virtual extern void SetView_i([In] uint TransactionID, [In] uint oneBasedCameoIndex, [In] double X, [In] double Y, [In] double width, [In] double height);

		/// <summary>
		/// ClickMode is a plain uint passed to native code unchecked.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		public virtual extern void SetClickMode([In] uint TransactionID, [In] uint ClickMode);

		/// <summary>
		/// Takes both a one-based index and a view object; which one the native side uses is not
		/// decided here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		public virtual extern void SetBackColor([In] uint TransactionID, [In] uint oneBasedCameoIndex, [In] uint color, [In][MarshalAs(UnmanagedType.IUnknown)] object cameo);

		/// <summary>
		/// Paired with GetLatencyControlMode; both use a plain uint with no enum mapping.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		public virtual extern void SetLatencyControlMode([In] uint TransactionID, [In] uint Mode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		public virtual extern uint GetLatencyControlMode([In] uint TransactionID);

		/// <summary>
		/// The two bools are independent arguments, so all four combinations can be requested.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		public virtual extern void FreezeFrame([In] uint TransactionID, [In] bool Video, [In] bool Vca);

		/// <summary>
		/// Takes no transaction id; it addresses a view object and a picture object directly, both
		/// marshalled as IUnknown pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(58)]
		public virtual extern void InitBackground([In][MarshalAs(UnmanagedType.IUnknown)] object cameo, [In][MarshalAs(UnmanagedType.IUnknown)] object BackgroundPicture);

		/// <summary>
		/// The runtime hooks up these extern events through the event source interface named in the
		/// class attributes; the delegate type of each event defines the arguments of its
		/// notification.
		/// </summary>
		public virtual extern event _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2EventHandler StreamConnectionStateChanged2;
		public virtual extern event _IBVIPStreamHandlerEvents_SessionIdChanged2EventHandler SessionIdChanged2;
		public virtual extern event _IBVIPStreamHandlerEvents_PlaybackTimeChanged2EventHandler PlaybackTimeChanged2;
		public virtual extern event _IBVIPStreamHandlerEvents_StreamRecordingStopped2EventHandler StreamRecordingStopped2;
		public virtual extern event _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2EventHandler StreamRecordingProgressChanged2;
		public virtual extern event _IBVIPStreamHandlerEvents_NewMediaFileCreated2EventHandler NewMediaFileCreated2;
		public virtual extern event _IBVIPStreamHandlerEvents_SliceEndReached2EventHandler SliceEndReached2;
		public virtual extern event _IBVIPStreamHandlerEvents_SearchResultAvailable2EventHandler SearchResultAvailable2;
		public virtual extern event _IBVIPStreamHandlerEvents_SearchProgressChanged2EventHandler SearchProgressChanged2;
		public virtual extern event _IBVIPStreamHandlerEvents_VcaConfigStateChanged2EventHandler VcaConfigStateChanged2;
		public virtual extern event _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2EventHandler VideoFrameSEITimeChanged2;
		public virtual extern event _IBVIPStreamHandlerEvents_ViewTypeChanged2EventHandler ViewTypeChanged2;
		public virtual extern event _IBVIPStreamHandlerEvents_FirstFrameReceived2EventHandler FirstFrameReceived2;
		public virtual extern event _IBVIPStreamHandlerEvents_MouseAction2EventHandler MouseAction2;
		public virtual extern event _IBVIPStreamHandlerEvents_VideoStatusChanged2EventHandler VideoStatusChanged2;
		public virtual extern event _IBVIPStreamHandlerEvents_FileNameChanged2EventHandler FileNameChanged2;
	}
}
