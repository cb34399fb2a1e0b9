/*
 * Declares managed wrappers for a COM library: coclasses whose extern members forward every call
 * to a native object, the enums and packed structs exchanged with that object, and the event
 * interfaces and delegates it calls back through. Creating a ComImport class with new creates the
 * native object from the class GUID. After that, each property or method call is dispatched by its
 * DispId, or by slot order for the IUnknown interface. Events run the other way: the native object
 * calls the source interfaces named in ComSourceInterfaces, and the runtime turns those calls into
 * the matching C# events. Enum numbers, DispIds and struct field order are all part of the native
 * contract, so they must stay as written.
 */
namespace EvleDex {
    
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using System.Collections;
    
    
    /// <summary>
    /// Coclass for the VCA configuration object; new VcaConfigClass() creates the native instance
    /// by this GUID. Its methods and properties use DispIds 1 to 12, each exactly once. The event
    /// source string ends in two null characters: one null separates interface names and the double
    /// null ends the list.
    /// </summary>
    [ComImport()]
    [Guid("6BDCA76B-7FB2-4243-807E-8181580D6EF3")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IVcaConfigEvents\0\0")]
    public class VcaConfigClass : IVcaConfig, VcaConfig, _IVcaConfigEvents_Event {
        
        /// <summary>
        /// Passes the three uint values through unchanged. Language is marshaled as a BSTR, so a
        /// null managed string arrives on the native side as a null BSTR, not as an empty string.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachPlugin([In()] uint ViprocId, [In()] uint PluginID, [In()] uint Mode, [In()] [MarshalAs(UnmanagedType.BStr)] string Language);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UploadConfiguration();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DownloadConfiguration();
        
        /// <summary>
        /// Takes any VcaConfigData interface, for example one read from Configuration or returned
        /// by VcaConfigDataClass.Clone.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetConfigTags([In()] [MarshalAs(UnmanagedType.Interface)] VcaConfigData pConfigTag);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize();
        
        /// <summary>
        /// Both the option name and the result cross the boundary as BSTRs; what the native side
        /// returns for an unknown option is decided there.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetOption([In()] [MarshalAs(UnmanagedType.BStr)] string Option);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOption([In()] [MarshalAs(UnmanagedType.BStr)] string Option, [In()] [MarshalAs(UnmanagedType.BStr)] string Value);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Uninitialize();

        /// <summary>
        /// The runtime connects to the native _IVcaConfigEvents connection point when handlers are
        /// added; after that, native StateChanged calls are raised as this event.
        /// </summary>
        public virtual extern event _IVcaConfigEvents_StateChangedEventHandler StateChanged;

        /// <summary>
        /// Read-only from managed code; only the native object assigns this id.
        /// </summary>
        [DispId(1)]
        public virtual extern uint ViprocId { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern VcaDisplayModesEnum DisplayMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        public virtual extern VcaConfigData Configuration { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Has both a getter and a setter, so the state can be written as well as read. Its values
        /// are those of VcaConfigStateEnum below.
        /// </summary>
        [DispId(9)]
        public virtual extern VcaConfigStateEnum State { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
    
    /// <summary>
    /// Configuration data coclass; it lists no event sources, so it raises no events.
    /// </summary>
    [ComImport()]
    [Guid("C6400A76-A9CC-4488-B24B-9EA30252CBBA")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class VcaConfigDataClass : IVcaConfigData, VcaConfigData {
        
        /// <summary>
        /// Takes the caller's current tag bytes and returns another byte array. Both directions are
        /// marshaled as arrays, so the managed array handed in is not the native buffer.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern byte[] NextTag([In()] byte[] Current);
        
        /// <summary>
        /// Returns a separate VcaConfigData interface, which can be passed on, for example to
        /// SetConfigTags.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VcaConfigData Clone();

        [DispId(2)]
        public virtual extern int BufferSize { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        public virtual extern byte[] FirstTag { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// britetecError is placed far from the numbered progression, so a plain range check on 0–7 does not
    /// cover it.
    /// </summary>
    public enum VcaConfigStateEnum {
        
        /// <summary>
        /// Zero is default(VcaConfigStateEnum), so a field that was never assigned reads as
        /// britetecOff.
        /// </summary>
        britetecOff = 0,
        
        britetecInitializing = 1,
        
        britetecInitialized = 2,
        
        britetecAttaching = 3,
        
        britetecAttached = 4,
        
        britetecDownloading = 5,
        
        britetecOnline = 6,
        
        britetecUploading = 7,
        
        britetecError = 999,
    }
    
    /// <summary>
    /// Most members are single bits meant to be ORed together, and the rest are named unions of
    /// those bits. Because the type carries no Flags attribute, ToString on a mix that has no name
    /// of its own prints the number.
    /// </summary>
    public enum VcaDisplayModesEnum {
        
        vcmOff = 0,
        
        vcmRenderObjects = 1,
        
        vcmRenderBoundingBoxes = 2,
        
        vcmDetectEvents = 4,
        
        vcmShowAlarms = 8,
        
        vcmShowTrajectories = 0x10,
        
        vcmShowHeadDetection = 0x20,
        
        vcmShowClass = 0x40,
        
        vcmShowFoot = 0x80,
        
        /// <summary>
        /// 0xFF is the OR of the eight bits 0x01 through 0x80 above it, from vcmRenderObjects to
        /// vcmShowFoot.
        /// </summary>
        vcmRenderVCD = 0xFF,
        
        vcmShowActiveCells = 0x100,
        
        vcmShowDetectorAreas = 0x200,
        
        vcmShowDetectorDirections = 0x400,
        
        vcmShowConfigPlugin = 0x800,
        
        vcmEnableEditing = 0x1000,
        
        /// <summary>
        /// 0xF700 is 0x8000|0x4000|0x2000|0x1000|0x400|0x200|0x100. It leaves out 0x800
        /// (vcmShowConfigPlugin), and it includes 0x2000, 0x4000 and 0x8000, which have no name of
        /// their own here.
        /// </summary>
        vcmShowConfiguration = 0xF700,
        
        /// <summary>
        /// 0xFF00 is vcmShowConfiguration plus the 0x800 bit, so it covers every bit in the upper
        /// byte of the low 16 bits.
        /// </summary>
        vcmConfigure = 0xFF00,
        
        /// <summary>
        /// 0xFFFF equals vcmRenderVCD | vcmConfigure, which is 0x00FF | 0xFF00.
        /// </summary>
        vcmConfigureAndRenderVCD = 0xFFFF,
        
        /// <summary>
        /// Named bits start again at 0x100000. The bits 0x10000 through 0x80000 have no name in
        /// this enum.
        /// </summary>
        vcmShowObjectStationary = 0x100000,
        
        vcmShowObjectVelocity = 0x200000,
        
        vcmShowObjectSize = 0x400000,
        
        vcmShowAttributes = 0x800000,
        
        /// <summary>
        /// -2147483648 is 0x80000000, the sign bit of int. Any combination that includes it is
        /// negative, so test it with (mode &amp; vcmShowObjectShowId) != 0, not with a
        /// greater-than-zero check.
        /// </summary>
        vcmShowObjectShowId = -2147483648,
    }
    
    /// <summary>
    /// Sequential layout with Pack=4 makes the field order the native memory order; reordering or
    /// inserting fields would shift every later offset.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    public struct VideoCodecConfiguration {
        
        public int GovLength;
        
        public CodecProfileEnum Profile;
    }
    
    /// <summary>
    /// Extended video input coclass with four event source interfaces. The adjacent string literals
    /// are joined at compile time into one null-separated list ending in a double null, and each
    /// source backs one of the four events below.
    /// </summary>
    [ComImport()]
    [Guid("CD85542D-9507-4282-B8D1-DEE1952CC0F7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IVideoInputEvents\0EvleDex._IVideoInputRecordingEvents" +
        "\0EvleDex._IVideoInputStateEvents\0EvleDex._IVideoInputVCAEvents\0\0")]
    public class VideoInput2Class : IVideoInput2, VideoInput2, _IVideoInputEvents_Event, _IVideoInputRecordingEvents_Event, _IVideoInputStateEvents_Event, _IVideoInputVCAEvents_Event {
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetSignalState();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetMotionState();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAlarmState();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDataStream CreateStream();
        
        /// <summary>
        /// The recording and input state calls return enum values marshaled as their underlying
        /// integers.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern RecordingStateEnum GetRecordingState();
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern VideoInputStateEnum GetVideoInputState();
        
        /// <summary>
        /// Returns one int as its result and fills ConfigId through the out parameter, so callers
        /// must read both from the same call.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetMotionDetectorsState([Out()] out int ConfigId);

        public virtual extern event _IVideoInputEvents_SignalStateChangedEventHandler SignalStateChanged;
        public virtual extern event _IVideoInputRecordingEvents_RecordingStateChangedEventHandler RecordingStateChanged;
        public virtual extern event _IVideoInputStateEvents_VideoInputStateChangedEventHandler VideoInputStateChanged;
        public virtual extern event _IVideoInputVCAEvents_MotionDetectorsStateChangedEventHandler MotionDetectorsStateChanged;

        [DispId(1)]
        public virtual extern IDataStream Stream { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int Brightness { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        public virtual extern int Contrast { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Returns an interface reference from the native object; each call goes across the COM
        /// boundary again.
        /// </summary>
        [DispId(5)]
        public virtual extern ICameraController CameraController { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Original video input coclass. Its DispIds 1 to 9 match the first nine in VideoInput2Class,
    /// but it has only the signal-state event source.
    /// </summary>
    [ComImport()]
    [Guid("941F0E01-A47F-498D-B898-AEBC69F27AF1")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IVideoInputEvents\0\0")]
    public class VideoInputClass : IVideoInput, VideoInput, _IVideoInputEvents_Event {
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetSignalState();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetMotionState();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAlarmState();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDataStream CreateStream();

        public virtual extern event _IVideoInputEvents_SignalStateChangedEventHandler SignalStateChanged;

        [DispId(1)]
        public virtual extern IDataStream Stream { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int Brightness { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        public virtual extern int Contrast { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        public virtual extern ICameraController CameraController { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Apart from visNone, every member is a distinct single bit, so several can be combined and
    /// tested by masking. For example, visTooDark | visVideoLoss gives 0x04 | 0x40 = 0x44, and 0x44
    /// &amp; visVideoLoss is non-zero.
    /// </summary>
    public enum VideoInputStateEnum {
        
        visNone = 0,
        
        visGlobalChange = 0x1,
        
        visTooBright = 0x2,
        
        visTooDark = 0x4,
        
        visTooNoisy = 0x8,
        
        visTooBlurry = 0x10,
        
        visReferenceCheck = 0x20,
        
        visVideoLoss = 0x40,
        
        visMotion = 0x80,
        
        visAlarm = 0x100,
        
        visInvalidConfiguration = 0x200,
        
        visFlame = 0x400,
        
        visSmoke = 0x800,
    }
    
    /// <summary>
    /// Collection coclass. It implements IEnumerable, so foreach works through GetEnumerator, and
    /// it also offers indexed access and Count.
    /// </summary>
    [ComImport()]
    [Guid("D314A9D5-988F-481B-BEDC-DDC3CD8B8DAF")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IVideoInputsEvents\0\0")]
    public class VideoInputsClass : IVideoInputs, VideoInputs, _IVideoInputsEvents_Event, IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM new-enum id. The custom marshaler wraps the native
        /// IEnumVARIANT as a managed IEnumerator, and FRestricted hides the method from
        /// type-library browsers.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this the COM default value member. The index is an object so that the
        /// native side decides which index values it accepts.
        /// </summary>
        [DispId(0)]
        public virtual extern IVideoInput this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Channel coclass. DefaultMember("Name") matches Name carrying DispId 0, so both managed and
    /// COM default-member access resolve to the channel name.
    /// </summary>
    [ComImport()]
    [Guid("115C523C-0471-42E2-951C-44B6FB5E76DD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Name")]
    [ComSourceInterfaces("EvleDex._IVideoOutputChannelEvents\0\0")]
    public class VideoOutputChannelClass : IVideoOutputChannel, VideoOutputChannel, _IVideoOutputChannelEvents_Event {
        
        /// <summary>
        /// pVideoSource is marshaled as a bare IUnknown, so the argument must be a COM object (or
        /// an object the runtime can expose as one); the native side then queries it for what it
        /// needs.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectTo([In()] [MarshalAs(UnmanagedType.IUnknown)] object pVideoSource, [In()] AudioChannelFlags Flags);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect();

        /// <summary>
        /// Connection and Disconnection both come from the single _IVideoOutputChannelEvents source
        /// listed above.
        /// </summary>
        public virtual extern event _IVideoOutputChannelEvents_ConnectionEventHandler Connection;
        public virtual extern event _IVideoOutputChannelEvents_DisconnectionEventHandler Disconnection;

        [DispId(0)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)]
        public virtual extern short Index { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern bool IsDecoder { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern IMediaSession MediaSession { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Unlike the other collection classes in this namespace, it has no Count, so the number of
    /// channels is found by enumerating.
    /// </summary>
    [ComImport()]
    [Guid("AB19B93A-6176-41E5-B42D-A3B3A726102E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class VideoOutputChannelsClass : IVideoOutputChannels, VideoOutputChannels, IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();

        [DispId(0)]
        public virtual extern IVideoOutputChannel this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Output coclass with two event source interfaces; NameUpdated comes from the first and
    /// DisplayConfigurationChanged from the second.
    /// </summary>
    [ComImport()]
    [Guid("D2BFBC7D-FBEB-4513-8FBF-4A9A5FF52DCB")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IVideoOutputEvents\0EvleDex._IVideoOutputEvents2\0\0")]
    public class VideoOutputClass : IVideoOutput, VideoOutput, _IVideoOutputEvents_Event, _IVideoOutputEvents2_Event {
        
        /// <summary>
        /// Get and Set exchange an IDisplayConfiguration interface, so a caller can read the
        /// configuration, change it and pass it back.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDisplayConfiguration GetDisplayConfiguration();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDisplayConfiguration([In()] [MarshalAs(UnmanagedType.Interface)] IDisplayConfiguration pDisplayConfiguration);

        public virtual extern event _IVideoOutputEvents_NameUpdatedEventHandler NameUpdated;
        public virtual extern event _IVideoOutputEvents2_DisplayConfigurationChangedEventHandler DisplayConfigurationChanged;

        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returned as a managed array of interface references, one element per native entry.
        /// </summary>
        [DispId(2)]
        public virtual extern IDisplayLayout[] SupportedLayouts { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        public virtual extern IVideoOutputChannels Channels { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    
    [ComImport()]
    [Guid("F0D1CEDF-097E-4017-9549-CFAAD2D885B4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IVideoOutputsEvents\0\0")]
    public class VideoOutputsClass : IVideoOutputs, VideoOutputs, _IVideoOutputsEvents_Event, IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();

        [DispId(0)]
        public virtual extern IVideoOutput this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Three ints with Pack=4 give a 12-byte struct at offsets 0, 4 and 8, in the order declared.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    public struct VideoRateControl {
        
        public int FrameRateLimit;
        
        public int EncodingInterval;
        
        public int BitrateLimit;
    }
    
    /// <summary>
    /// Lays out as 16 bytes: X at offset 0, Y at 4, width at 8 and height at 12. The lowercase
    /// field names do not affect marshaling.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    public struct VideoRectangle {
        
        public int X;
        
        public int Y;
        
        public int width;
        
        public int height;
    }
    
    /// <summary>
    /// Single-bit effects that can be combined; for example, vrfxSharpness | vrfxDenoise is 0x6.
    /// </summary>
    public enum VideoRendererEffectsEnum {
        
        vrfxNone = 0,
        
        vrfxColorAdjustment = 0x1,
        
        vrfxSharpness = 0x2,
        
        vrfxDenoise = 0x4,
        
        vrfxEnhancedScaling = 0x8,
    }
    
    /// <summary>
    /// Unlike the effects enum, these are exclusive choices: 0 is a real renderer, not an empty
    /// set, so these values should not be ORed.
    /// </summary>
    public enum VideoRendererEnum {
        
        vreDirectX9 = 0,
        
        vreOpenGL = 0x1,
        
        vreOpenCL = 0x2,
    }
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    public struct VideoResolution {
        
        public int width;
        
        public int height;
    }
    
    /// <summary>
    /// Codes 1 to 11 run in sequence, and vseConnectFailure is set apart at 0x1000 (4096), so a
    /// range check on 1 to 11 does not include it.
    /// </summary>
    public enum VideoStatusEnum {
        
        vseConnectionStatus = 1,
        
        vseFirstFrame = 2,
        
        vseDecoderError = 3,
        
        vseTimeout = 4,
        
        vseReplaySessionInUse = 5,
        
        vseFrameDropped = 6,
        
        vseVideoSizeChanged = 7,
        
        vseVideoResolutionChanged = 8,
        
        vseNativeVideoSizeChanged = 9,
        
        vseDuplicateStreamAssigned = 10,
        
        vseViewTypeChanged = 11,
        
        vseConnectFailure = 0x1000,
    }
    
    /// <summary>
    /// veUnknown is 0, so default(ViewEnum) reads as unknown.
    /// </summary>
    public enum ViewEnum {
        
        veUnknown = 0,
        
        veZoom = 1,
        
        veDewarping = 2,
    }
    
    /// <summary>
    /// Dispatch-only sink interface. The native source calls it by DispId 1, so the DispId, not the
    /// method name, decides which handler runs.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("28CAFFE7-C950-45D7-B103-66534DDBB19B")]
    public interface _IAlarmInputEvents {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StateChanged([In()] [MarshalAs(UnmanagedType.Interface)] IAlarmInput pEventSource, [In()] bool State);
    }
    
    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM registration. Its parameter list matches the
    /// sink method so that the runtime can forward the arguments unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IAlarmInputEvents_StateChangedEventHandler([In()] [MarshalAs(UnmanagedType.Interface)] IAlarmInput pEventSource, [In()] bool State);
    
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("726E3956-123D-423C-8F2C-1FBC8FB36ED4")]
    public interface _IAudioOutputEvents {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConnectionStateChanged(ConnectResultEnum State);
    }
    
    [ComVisible(false)]
    public delegate void _IAudioOutputEvents_ConnectionStateChangedEventHandler(ConnectResultEnum State);
    
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("6BA9366C-62E6-45F9-BC1F-843F613CAC7B")]
    public interface _IBVIPLiveDataStream2Events {
        
        /// <summary>
        /// Data is passed by reference to a single byte; only that first byte is reachable through
        /// the parameter itself, and Length carries the byte count the native side reports.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RtpPacketAvailable([In()] ref byte Data, [In()] int Length);
    }
    
    /// <summary>
    /// Same member shape and DispId as _IBVIPLiveDataStream2Events, but the GUID differs, so COM
    /// treats the two as separate interfaces.
    /// </summary>
    [ComImport()]
    [Guid("CFA1A3B9-27D7-4D8B-8B27-B85E3A4570E4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IBVIPLiveDataStreamEvents {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RtpPacketAvailable([In()] ref byte Data, [In()] int Length);
    }
    
    /// <summary>
    /// Derived from IUnknown with no DispIds, so the native side calls these methods by vtable slot
    /// in declaration order. Reordering, inserting or removing a method changes which method each
    /// call lands on.
    /// </summary>
    [ComImport()]
    [Guid("6E6A1878-FB69-4600-B4AE-AB511CF8BB7E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IBVIPObjectTrackerEvents {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TrackModeChanged([In()] int Mode, [In()] int OneBasedIndex, [In()] uint SessionID);
        
        /// <summary>
        /// Like RtpPacketAvailable, the id bytes arrive as a reference to the first byte, with
        /// Length as the count. OneBasedIndex and SessionID are passed through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ObjectTracked([In()] ref byte pObjectId, [In()] int Length, [In()] int OneBasedIndex, [In()] uint SessionID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TrackStatusChanged([In()] int Status, [In()] int OneBasedIndex, [In()] uint SessionID);
    }
    
    /// <summary>
    /// Dispatch sink with a single callback at DispId 1. The statistic arrives as a uint code
    /// together with a double value.
    /// </summary>
    [ComImport()]
    [Guid("F60E5DAF-60EA-4B84-A80C-CEC1F67BA5C3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IBVIPStatisticProviderEvents {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StatisticAvailable([In()] uint statistic, [In()] double Value);
    }
    
    /// <summary>
    /// Delegate matching StatisticAvailable, used to raise that callback as a managed event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStatisticProviderEvents_StatisticAvailableEventHandler([In()] uint statistic, [In()] double Value);
}
