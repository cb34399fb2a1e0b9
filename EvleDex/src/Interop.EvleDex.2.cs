/*
 * Declares the managed side of a COM media library: enumerations of codes and bit masks used on
 * its calls, and creatable COM classes whose extern members forward each call to the native object
 * named by the class's Guid. Constructing a class with new creates the registered COM object, and
 * each call runs through an interface the class implements. Because no member sets PreserveSig, a
 * failing HRESULT surfaces as an exception rather than a return code. Classes that name a source
 * interface raise their events when the native object fires it, with subscription wired through
 * COM connection points. Enum values cross the boundary as plain integers, so changing a number
 * changes what the native side receives.
 */
namespace EvleDex
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	
	
	#region Enumerators
	
	/// <summary>
	/// Read and written through MediaFileWriterClass.FileFormat; mffMitaLia is 0, so it is what
	/// default(MediaFileFormatEnum) or an unset field holds.
	/// </summary>
	public enum MediaFileFormatEnum
	{
		mffMitaLia = 0,
		mffMPEGActiveX = 1,
		mffASF = 2,
		mffISOMP4 = 3,
		mffImgProc = 4,
	}
	
	/// <summary>
	/// Passed as the MediaType of MediaFileWriterClass.AddStream. mteNone is -1 rather than 0, so
	/// default(MediaTypeEnum) is mteUnknown; the video, audio and VCD values are distinct powers of
	/// two.
	/// </summary>
	public enum MediaTypeEnum
	{
		mteNone = -1,
		mteUnknown = 0,
		mteVideo = 1,
		mteAudio = 2,
		mteVCD = 4,
	}
	
	/// <summary>
	/// mieIconsNumber is not an icon: at 7 it equals the count of the icon members valued 0 through
	/// 6, so it can size a per-icon array or bound a loop, and a new icon has to go before it with
	/// mieIconsNumber raised by one.
	/// </summary>
	public enum MetaDataIconEnum
	{
		mieWatermark = 0,
		mieVideoloss = 1,
		mieAlarm = 2,
		mieMotion = 3,
		mieAuthentication = 4,
		mieWatermarkError = 5,
		mieFrameDropped = 6,
		mieIconsNumber = 7,
	}
	
	/// <summary>
	/// mceArrow000 through mceArrow337 take the contiguous values 3 to 18, sixteen members, so an
	/// arrow's position in that run is its value minus 3; for example mceArrow090 is 7, position 4.
	/// </summary>
	public enum MouseCursorEnum
	{
		mceDefault = 0,
		mceOpenHand = 1,
		mceClosedHand = 2,
		mceArrow000 = 3,
		mceArrow023 = 4,
		mceArrow045 = 5,
		mceArrow067 = 6,
		mceArrow090 = 7,
		mceArrow113 = 8,
		mceArrow135 = 9,
		mceArrow157 = 10,
		mceArrow180 = 11,
		mceArrow203 = 12,
		mceArrow225 = 13,
		mceArrow257 = 14,
		mceArrow270 = 15,
		mceArrow293 = 16,
		mceArrow315 = 17,
		mceArrow337 = 18,
		mceMagnifyingGlass = 19,
		mceMagnifyingGlassPlus = 20,
		mceMagnifyingGlassMinus = 21,
	}
	
	/// <summary>
	/// Values run 0 to 10 with no gaps, but the middle-button events come after the wheel at 8 to
	/// 10, so range checks cannot assume each button's events sit next to the others.
	/// </summary>
	public enum MouseEventEnum
	{
		meeLButtonDown = 0,
		meeLButtonUp = 1,
		meeLButtonDblClk = 2,
		meeRButtonDown = 3,
		meeRButtonUp = 4,
		meeRButtonDblClk = 5,
		meeMouseMove = 6,
		meeMouseWheel = 7,
		meeMButtonDown = 8,
		meeMButtonUp = 9,
		meeMButtonDblClk = 10,
	}
	
	/// <summary>
	/// mreError is 0, so an uninitialized MoveResultEnum reads as an error, not a success; values 2
	/// to 6 are separate outcomes, not bits to combine.
	/// </summary>
	public enum MoveResultEnum
	{
		mreError = 0,
		mreSuccess = 1,
		mreGap = 2,
		mreStartOfRecording = 3,
		mreEndOfRecording = 4,
		mreEmptyRecording = 5,
		mreDiscovering = 6,
	}
	
	/// <summary>
	/// A single bit valued 1; testing (flags &amp; nfeInterruption) != 0 still works when the value
	/// carries other bits.
	/// </summary>
	public enum NextFlagsEnum
	{
		nfeInterruption = 1,
	}
	
	/// <summary>
	/// otmeOff is 0, so the default of this enum is the off mode.
	/// </summary>
	public enum ObjectTrackerModeEnum
	{
		otmeOff = 0,
		otmeAuto = 1,
		otmeUser = 2,
	}
	
	/// <summary>
	/// Mixes a video frame-type field with single-bit flags. omi2fVideoMask is 7, covering bits 1,
	/// 2 and 4, so flags &amp; omi2fVideoMask isolates the I, P or B value; for example 262146
	/// (262144 + 2) masks to 2, omi2fVideoPFrame, while its 262144 bit separately reports
	/// omi2fLastFrameInGop. Each member from omi2fAudioFrame on is one power of two above the mask
	/// and is tested on its own.
	/// </summary>
	public enum OpenMediaItem2Flags
	{
		omi2fNone = 0,
		omi2fVideoMask = 7,
		omi2fVideoIFrame = 1,
		omi2fVideoPFrame = 2,
		omi2fVideoBFrame = 4,
		omi2fAudioFrame = 256,
		omi2fVCDFrame = 4096,
		omi2fStreamDiscontinuity = 65536,
		omi2fTimingDiscontinuity = 131072,
		omi2fLastFrameInGop = 262144,
		omi2fStartOfStream = 524288,
		omi2fGapStart = 1048576,
		omi2fGapEnd = 2097152,
	}
	
	/// <summary>
	/// Packs a video codec, an audio codec and a VCD type into separate bit ranges of one int.
	/// omstVideoMask 65535 (0x0000FFFF) spans the video values 1 to 64, and omstAudioMask 16711680
	/// (0x00FF0000) spans the audio values 65536 to 2097152. Masking picks one range: 2 | 65536 =
	/// 65538 gives 2 (omstH264) under the video mask and 65536 (omstPCMA) under the audio mask.
	/// </summary>
	public enum OpenMediaSubTypeEnum
	{
		omstNone = 0,
		omstVideoMask = 65535,
		omstH263 = 1,
		omstH264 = 2,
		omstMP2V_ES = 4,
		omstMP4V_ES = 8,
		omstJPEG = 16,
		omstWavelet = 32,
		omstH265 = 64,
		omstAudioMask = 16711680,
		omstPCMA = 65536,
		omstPCMU = 131072,
		omstG726 = 262144,
		omstMP4A_LATM = 524288,
		omstMP2A = 1048576,
		omstL16 = 2097152,
		/// <summary>
		/// Negative because 0xF0000000 exceeds int.MaxValue; it still has only the top four bits
		/// set, which cover the two members after it.
		/// </summary>
		omstVCDMask = -268435456,
		omstVCD_BRITETEC = 268435456,
		omstPicInfo_BRITETEC = 536870912,
		/// <summary>
		/// -1 has all 32 bits set, so it passes every mask above and selects every subtype.
		/// </summary>
		omstAll = -1,
	}
	
	#endregion
	
	#region CoClasses
	
        /// <summary>
        /// new creates the COM object whose class id is the Guid above. ClassInterfaceType.None
        /// exposes no class interface, so calls go through IOpenDeviceDetect. The
        /// ComSourceInterfaces string lists source interface names separated and ended by null
        /// characters, here holding one name, and the three events below bind to it.
        /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
        [ComSourceInterfaces(@"EvleDex._IOpenDeviceDetectEvents" + "\0" + "\0")]
        [Guid("6E9CE7DC-2D66-42FB-96B1-FC7C1528FB67")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class OpenDeviceDetectClass
            : IOpenDeviceDetect,
                OpenDeviceDetect,
                _IOpenDeviceDetectEvents_Event
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Detect();
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void CancelDetect();
            /// <summary>
            /// The bool crosses COM as a VARIANT_BOOL by default, since no MarshalAs overrides it.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void SetEnableDuplicateIPAddr([In] bool Enable);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void SetDeviceDiscoveryMode([In] DiscoveryModeEnum Mode);

            /// <summary>
            /// Subscribing makes the runtime advise the native object's connection point.
            /// DeviceDetected and DeviceDetected2 are separate events with distinct delegate types,
            /// so a handler on one is not called for the other.
            /// </summary>
            public virtual extern event _IOpenDeviceDetectEvents_DeviceDetectedEventHandler DeviceDetected;
            public virtual extern event _IOpenDeviceDetectEvents_DeviceRemovedEventHandler DeviceRemoved;
            public virtual extern event _IOpenDeviceDetectEvents_DeviceDetected2EventHandler DeviceDetected2;
        }
	
	
        /// <summary>
        /// Holds replay streams addressed by number: CreateReplayStream writes a uint into
        /// pStreamId, and GetReplayStream and GetStreamItemReceiver take a StreamId of that same
        /// type, so a caller keeps the number from the first call to reach both the stream and its
        /// item receiver.
        /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("8EF99E48-AC38-477E-ACC9-916F6A5C923D")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class OpenInterleavedReplayStreamClass
            : IOpenInterleavedReplayStream,
                OpenInterleavedReplayStream
        {
            /// <summary>
            /// Init and UnInit take no stream id, so they act on the object as a whole rather than
            /// on one stream.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Init([In] [MarshalAs(UnmanagedType.Interface)] IOpenReplayStreamController pStreamController, [In] [MarshalAs(UnmanagedType.Interface)] IPlaybackController pPlaybackController);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void UnInit();
            /// <summary>
            /// The Guid is passed by value and the two strings as BSTRs; the new id comes back
            /// through the out parameter, not as a return value.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void CreateReplayStream([In] Guid LogicalType, [In] [MarshalAs(UnmanagedType.BStr)] string StreamURL, [In] [MarshalAs(UnmanagedType.BStr)] string SourceID, out uint pStreamId);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void GetReplayStream([In] uint StreamId, [MarshalAs(UnmanagedType.Interface)] out IOpenReplayStream ppStream);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void GetStreamItemReceiver([In] uint StreamId, [MarshalAs(UnmanagedType.Interface)] out IOpenStreamItemReceiver ppReceiver);
        }
	
		/// <summary>Supports streaming of live media from Devices.</summary>
		[ClassInterface(ClassInterfaceType.None)]
		[ComSourceInterfaces(@"EvleDex._IOpenLiveStreamEvents" + "\0" + "\0")]
		[Guid("51B4C703-CA9A-4052-80C1-8E59DBC16DD3")]
		[ComImport()]
		[TypeLibType(TypeLibTypeFlags.FCanCreate)]
		public class OpenLiveStreamClass 
			: IOpenLiveStream2,
			OpenLiveStream,
			_IOpenLiveStreamEvents_Event
		{
			/// <summary>
			/// These three calls return nothing; media reaches the caller through NewItemsArrived,
			/// not through them.
			/// </summary>
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void StartStreaming();
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void StopStreaming();
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void RequestKeyItem();

			/// <summary>
			/// Bound to _IOpenLiveStreamEvents, the source interface named on this class;
			/// OpenLiveStream2Class raises a differently named event from another source interface.
			/// </summary>
			public virtual extern event _IOpenLiveStreamEvents_NewItemsArrivedEventHandler NewItemsArrived;

			/// <summary>
			/// The three properties use DispIds 0x60010003 to 0x60010005, the same as on
			/// OpenLiveStream2Class, so late-bound callers use identical ids on both classes.
			/// </summary>
			[DispId(0x60010003)]
			public virtual extern System.Guid LogicalType { [MethodImpl(MethodImplOptions.InternalCall)] get; }

			[DispId(0x60010004)]
			public virtual extern string StreamURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }

			[DispId(0x60010005)]
			public virtual extern string SourceID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		}
	
		/// <summary>Supports streaming of live media from Devices.</summary>
		[ClassInterface(ClassInterfaceType.None)]
		[ComSourceInterfaces(@"EvleDex._IOpenLiveStreamEvents2" + "\0" + "\0")]
		[Guid("C16C2AF7-93BC-4DA1-9DED-606CE1A7FD4A")]
		[ComImport()]
		[TypeLibType(TypeLibTypeFlags.FCanCreate)]
		public class OpenLiveStream2Class 
			: IOpenLiveStream2,
			OpenLiveStream2,
			_IOpenLiveStreamEvents2_Event
		{
			/// <summary>
			/// Same three calls as OpenLiveStreamClass; this class differs only in its Guid, its
			/// coclass interface and the event source it raises.
			/// </summary>
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void StartStreaming();
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void StopStreaming();
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void RequestKeyItem();

			/// <summary>
			/// Raised through _IOpenLiveStreamEvents2; a handler written for NewItemsArrived on
			/// OpenLiveStreamClass does not fit here because the delegate type differs.
			/// </summary>
			public virtual extern event _IOpenLiveStreamEvents2_NewStreamItemsArrivedEventHandler NewStreamItemsArrived;

			[DispId(0x60010003)]
			public virtual extern System.Guid LogicalType { [MethodImpl(MethodImplOptions.InternalCall)] get; }

			[DispId(0x60010004)]
			public virtual extern string StreamURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }

			[DispId(0x60010005)]
			public virtual extern string SourceID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		}
	
		/// <summary>
		/// Collection addressed by a uint index: GetCount returns the size as its result, while
		/// GetAt delivers the item through an out parameter.
		/// </summary>
		[ClassInterface(ClassInterfaceType.None)]
		[Guid("C3D66F8A-129E-400B-8A5B-B708395AC08D")]
		[ComImport()]
		[TypeLibType(TypeLibTypeFlags.FCanCreate)]
		public class OpenMediaItemsClass 
			: IOpenMediaItems,
			OpenMediaItems
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern uint GetCount();
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void GetAt([In] uint ulIndex, [MarshalAs(UnmanagedType.Interface)] out IOpenMediaItem ppMediaItem);
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] IOpenMediaItem pMediaItem);
		}
	
							
							
        /// <summary>
        /// Decode reads from an IReadableStream, and the eight read-only properties below carry
        /// DispIds 0x60010001 to 0x60010008 in declaration order. None has a setter, so every value
        /// they report comes from the native object, not from the caller.
        /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("402C77CF-3540-4421-960F-271540E6C26C")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class OpenMetaFrameDecoderClass
            : IOpenMetaFrameDecoder,
                OpenMetaFrameDecoder
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Decode([In] [MarshalAs(UnmanagedType.Interface)] IReadableStream pStream);

            [DispId(0x60010001)]
            public virtual extern string OwnerName { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            [DispId(0x60010002)]
            public virtual extern string MacAddress { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            [DispId(0x60010003)]
            public virtual extern string InputName { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            /// <summary>
            /// A plain uint with no enum type attached, so the caller interprets its values.
            /// </summary>
            [DispId(0x60010004)]
            public virtual extern uint EventFlags { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            [DispId(0x60010005)]
            public virtual extern AuthenticityStateEnum AuthenticityFlag { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            [DispId(0x60010006)]
            public virtual extern float CompressionRatio { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            /// <summary>
            /// Signed, so negative offsets can be represented.
            /// </summary>
            [DispId(0x60010007)]
            public virtual extern int TimeZoneOffset { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            [DispId(0x60010008)]
            public virtual extern string UniqueID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        }
	
		/// <summary>
		/// GetId returns the id with a flag saying whether it holds a value, and IdChanged, bound
		/// to _IOpenDatastreamSessionEvents, lets a caller learn of a change and call GetId again.
		/// </summary>
		[ClassInterface(ClassInterfaceType.None)]
		[ComSourceInterfaces(@"EvleDex._IOpenDatastreamSessionEvents" + "\0" + "\0")]
		[Guid("EE72491E-9E15-40A5-BB54-54FF85F55490")]
		[ComImport()]
		[TypeLibType(TypeLibTypeFlags.FCanCreate)]
		public class OpenDatastreamSessionClass 
			: IOpenDatastreamSession,
			OpenDatastreamSession,
			_IOpenDatastreamSessionEvents_Event
		{
			/// <summary>
			/// UnmanagedType.Struct on an object parameter means a VARIANT; pValid travels
			/// alongside it so a caller can tell a valid id from an empty one.
			/// </summary>
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void GetId([MarshalAs(UnmanagedType.Struct)] out object pValue, out bool pValid);

			public virtual extern event _IOpenDatastreamSessionEvents_IdChangedEventHandler IdChanged;
		}
                
                
        /// <summary>
        /// DispIds 1 to 8 are shared between methods and the Capabilities property, which holds 6.
        /// The three track calls take a track id, two Time64 interface pointers bounding a span and
        /// an int Occurrence, and return an int; Progress and Info arrive through
        /// _IMediaDatabaseEvents.
        /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
        [ComSourceInterfaces(@"EvleDex._IMediaDatabaseEvents" + "\0" + "\0")]
        [Guid("61ACA8FA-EA6A-4181-8396-FB183E761EC7")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class MediaDatabaseClass
            : IMediaDatabase,
                MediaDatabase,
                _IMediaDatabaseEvents_Event
        {
            /// <summary>
            /// The SearchTypeEnum value crosses as its integer; the session comes back as a COM
            /// interface pointer.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            public virtual extern ISearchSession CreateSearchSession([In] SearchTypeEnum SearchType);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            public virtual extern IMediaSession GetMediaSession([In] int TrackID, [In] [MarshalAs(UnmanagedType.Interface)] IPlaybackController pController);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            public virtual extern int EraseTrack([In] int TrackID, [In] [MarshalAs(UnmanagedType.Interface)] Time64 pStartTime, [In] [MarshalAs(UnmanagedType.Interface)] Time64 pEndTime, [In] int Occurrence);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            public virtual extern int ProtectTrack([In] int TrackID, [In] [MarshalAs(UnmanagedType.Interface)] Time64 StartTime, [In] [MarshalAs(UnmanagedType.Interface)] Time64 pEndTime, [In] int Occurrence);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            public virtual extern int UnprotectTrack([In] int TrackID, [In] [MarshalAs(UnmanagedType.Interface)] Time64 pStartTime, [In] [MarshalAs(UnmanagedType.Interface)] Time64 pEndTime, [In] int Occurrence);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            public virtual extern int PerformAuthentication([In] [MarshalAs(UnmanagedType.Interface)] Time64 pStartTime, [In] [MarshalAs(UnmanagedType.Interface)] Time64 pEndTime);
            /// <summary>
            /// Takes an int id, the same type that the track and authentication calls above return.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            public virtual extern void CancelOperation([In] int TransactionID);

            public virtual extern event _IMediaDatabaseEvents_ProgressEventHandler Progress;
            public virtual extern event _IMediaDatabaseEvents_InfoEventHandler Info;

            /// <summary>
            /// Read-only: only the getter is declared.
            /// </summary>
            [DispId(6)]
            public virtual extern MediaDatabaseCapabilitiesEnum Capabilities { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        }
	
                
        /// <summary>The MediaFileReader provides functionality to read media files stored on the local machine.</summary>
        [ClassInterface(ClassInterfaceType.None)]
        [ComSourceInterfaces(@"EvleDex._IMediaFileReaderEvents" + "\0" + "\0")]
        [Guid("50F0D203-BBE5-4BA1-8C4E-B9090ABA88BA")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class MediaFileReaderClass
            : IMediaFileReader,
                MediaFileReader,
                _IMediaFileReaderEvents_Event
        {
            /// <summary>
            /// The file name goes across as a BSTR; GetMediaDatabase then returns an
            /// IMediaDatabase, the interface MediaDatabaseClass implements.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            public virtual extern void OpenFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            public virtual extern void CloseFile();
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(3)]
            public virtual extern IMediaDatabase GetMediaDatabase();
            /// <summary>
            /// DispId 6 follows 3 here, so no member of this class uses ids 4 or 5.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            public virtual extern void SetPassword([In] [MarshalAs(UnmanagedType.BStr)] string Password);
        }
	
                
        /// <summary>The MediaFileWriter provides functionality to write media streams to a file on the local machine.</summary>
        [ClassInterface(ClassInterfaceType.None)]
        [ComSourceInterfaces(@"EvleDex._IMediaFileWriterEvents" + "\0" + "\0")]
        [Guid("54C406EE-1F2F-4908-9FB6-AD4D4CFD32C7")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class MediaFileWriterClass
            : IMediaFileWriter,
                MediaFileWriter,
                _IMediaFileWriterEvents_Event
        {
            /// <summary>
            /// RecordingStopped, Progress and NewFileCreated reach the caller through
            /// _IMediaFileWriterEvents, the source interface named on this class.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            public virtual extern void AddStream([In] [MarshalAs(UnmanagedType.Interface)] IDataStream pStream, [In] MediaTypeEnum MediaType, [In] int TrackID, [In] [MarshalAs(UnmanagedType.BStr)] string TrackName, [In] [MarshalAs(UnmanagedType.BStr)] string SourceURL, [In] int SourceID);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            public virtual extern void StartRecording([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [MarshalAs(UnmanagedType.BStr)] string FileComment);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            public virtual extern void StopRecording();
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            public virtual extern void SetPassword([In] [MarshalAs(UnmanagedType.BStr)] string Password);

            public virtual extern event _IMediaFileWriterEvents_RecordingStoppedEventHandler RecordingStopped;
            public virtual extern event _IMediaFileWriterEvents_ProgressEventHandler Progress;
            public virtual extern event _IMediaFileWriterEvents_NewFileCreatedEventHandler NewFileCreated;

            /// <summary>
            /// This and the four properties below each declare a native getter and setter, so
            /// unlike the other classes' properties they can be written.
            /// </summary>
            [DispId(4)]
            public virtual extern MediaFileFormatEnum FileFormat { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

            [DispId(5)]
            public virtual extern int FileSizeLimitKB { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

            [DispId(6)]
            public virtual extern Time64 RecordingStartTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

            [DispId(7)]
            public virtual extern Time64 RecordingEndTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

            [DispId(8)]
            public virtual extern int MaximumNumberOfFiles { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        }
	
        /// <summary>
        /// DefaultMember("SessionID") together with DispId 0 on SessionID makes that property the
        /// default value, so a late-bound caller reading the object itself gets the session id.
        /// GetVideoStream and GetAudioStream return IDataStream, the type
        /// MediaFileWriterClass.AddStream and OpenCoreClass.CreateLiveDataStream accept.
        /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
        [ComSourceInterfaces(@"EvleDex._IMediaSessionEvents" + "\0" + "\0")]
        [Guid("F2E0522A-68B3-4B4F-B87E-506561CF2FC9")]
        [DefaultMember("SessionID")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class MediaSessionClass
            : IMediaSession,
                MediaSession,
                _IMediaSessionEvents_Event
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(3)]
            public virtual extern IDataStream GetVideoStream();
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            public virtual extern IDataStream GetAudioStream();

            [DispId(0)]
            public virtual extern string SessionID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            [DispId(6)]
            public virtual extern string SourceURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            [DispId(7)]
            public virtual extern string SinkURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        }

        /// <summary>A set of MediaSession objects.</summary>
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("B1A913BD-0903-4B13-817B-C8570BC32518")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class MediaSessionsClass
            : IMediaSessions,
                MediaSessions,
                System.Collections.IEnumerable
        {
            /// <summary>
            /// DispId -4 is the standard COM id for a collection enumerator, and the custom
            /// marshaler wraps the native IEnumVARIANT as an IEnumerator, so foreach over this
            /// class works through System.Collections.IEnumerable. FRestricted hides the member
            /// from type-library browsers.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
            [DispId(-4)]
            [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
            public virtual extern System.Collections.IEnumerator GetEnumerator();
            /// <summary>
            /// Takes the session as an interface pointer, so a session obtained from this
            /// collection's enumeration can be passed straight back.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            public virtual extern void Remove([In] [MarshalAs(UnmanagedType.Interface)] IMediaSession pMediaSession);
        }
	
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("A3172505-FB77-45C8-A77B-9D83C50867FE")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class OpenCoreClass
            : IOpenCore,
                OpenCore
        {
            /// <summary>
            /// Time comes back as raw ticks plus the tick rate, so converting needs both outputs:
            /// with TicksPerMs at 10000, a TimeInTicks of 25000000 is 2500 ms and an
            /// UncertaintyInTicks of 5000 is half a millisecond. A TicksPerMs of zero would make
            /// that division fail.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void GetCurrentSystemTime(out long TimeInTicks, out uint TicksPerMs, out uint UncertaintyInTicks);
            /// <summary>
            /// Takes an existing IDataStream, such as one from MediaSessionClass.GetVideoStream,
            /// and returns an ILiveDataStream.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern ILiveDataStream CreateLiveDataStream([In] [MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IBuffer CreateBuffer();

            [DispId(0x60010001)]
            public virtual extern string MainDirectory { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        }
	
		/// <summary>
		/// TryGetDataStream and ForceGetDataStream both return an IDataStream and ReturnDataStream
		/// takes one back, so streams handed out and taken back share one interface type;
		/// DataStreamAvailable on _IOpenAsyncDataStreamEvents is the only event this class
		/// declares.
		/// </summary>
		[ClassInterface(ClassInterfaceType.None)]
		[ComSourceInterfaces(@"EvleDex._IOpenAsyncDataStreamEvents" + "\0" + "\0")]
		[Guid("FDCA6584-8B30-4D8D-8AAC-6752C0FC622C")]
		[ComImport()]
		[TypeLibType(TypeLibTypeFlags.FCanCreate)]
		public class OpenAsyncDataStreamClass 
			: IOpenAsyncDataStream,
			OpenAsyncDataStream,
			_IOpenAsyncDataStreamEvents_Event
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void RequestDataStream();
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			public virtual extern IDataStream TryGetDataStream();
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			public virtual extern IDataStream ForceGetDataStream();
			[MethodImpl(MethodImplOptions.InternalCall)]
			public virtual extern void ReturnDataStream([In] [MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);

			public virtual extern event _IOpenAsyncDataStreamEvents_DataStreamAvailableEventHandler DataStreamAvailable;
		}
                
                
        /// <summary>
        /// Enumerable, indexable and countable: enumeration uses DispId -4 with the same custom
        /// marshaler as MediaSessionsClass, the indexer carries DispId 0 and so is the default
        /// member for late-bound callers, and Count carries DispId 1.
        /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
        [ComSourceInterfaces(@"EvleDex._INameValuePairsEvents" + "\0" + "\0")]
        [Guid("FC29183A-F6FD-4D71-AD12-E9B974A3ADD7")]
        [ComImport()]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class NameValuePairsClass
            : INameValuePairs,
                NameValuePairs,
                _INameValuePairsEvents_Event,
                System.Collections.IEnumerable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
            [DispId(-4)]
            [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
            public virtual extern System.Collections.IEnumerator GetEnumerator();
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            public virtual extern void AddItem([In] [MarshalAs(UnmanagedType.Interface)] INameValuePair pNameValuePair);

            /// <summary>
            /// Index is an object marshaled as a VARIANT, so the native side decides which kinds of
            /// key it accepts; only a getter is declared, so items are added only through AddItem.
            /// </summary>
            [DispId(0)]
            public virtual extern INameValuePair this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

            [DispId(1)]
            public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        }
	
	#endregion
}
