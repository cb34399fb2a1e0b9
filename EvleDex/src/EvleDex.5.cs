/*
 * Declares managed views of COM interfaces so the program can call into COM objects that expose
 * them. Each interface is marked ComImport with a fixed IID. Casting a runtime-callable wrapper to
 * one of these types triggers a QueryInterface for that IID, and each call then goes through the
 * object's vtable. No ComInterfaceType is given, so every interface is treated as dual: its slots
 * follow IUnknown and IDispatch in declaration order, and late-bound callers use the DispIds.
 * Strings cross as BSTRs and object parameters as raw IUnknown pointers.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every member is a write-only property, since only setters are declared, so managed code can
    /// push values in but never read them back. Each setter takes a slot in declaration order, so
    /// adding a getter or reordering shifts every later slot.
    /// </summary>
    [ComImport, Guid("D519C182-F646-4E2B-ABA4-E069DCE8ADB9"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IBVIPDeviceEvent
    {
        [DispId(1)]
        int Alarm { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

        [DispId(2)]
        int NValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        [DispId(3)]
        int State { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        /// <summary>
        /// The marshaler builds a BSTR from the managed string for the duration of the call.
        /// </summary>
        [DispId(4)]
        string StrValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        int Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
    }

    /// <summary>
    /// Init takes two ref byte parameters, which pass the address of a single byte. To hand over a
    /// buffer, a caller passes ref buf[0]. No length travels with either argument.
    /// </summary>
    [ComImport, Guid("339F93F7-7EA5-4050-B5EB-9BC0806E2AC3"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IBVIPDeviceProxyDependant
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Init([In] ref byte deviceProxy, [In] ref byte args);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("5D21135F-0C48-4856-9309-D262A689430C")]
    public interface IBVIPDeviceReplayDataStream
    {
        /// <summary>
        /// MediaSession crosses as a bare IUnknown pointer, so any COM-visible object can be passed
        /// and the type is not checked on the managed side.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void SetMediaSession([In, MarshalAs(UnmanagedType.IUnknown)] object MediaSession);
        /// <summary>
        /// Data is passed by reference to its first byte, and Length gives the byte count. For a
        /// 1400-byte packet array the call is RtpPacketAvailable(ref packet[0], 1400), and Length
        /// must not exceed the bytes that follow Data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void RtpPacketAvailable([In] ref byte Data, [In] int Length);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void UpdateVolume([In] int Volume);
    }

    /// <summary>
    /// Thirty methods with DispIds 1 through 30 in an unbroken run, written in a mix of hex and
    /// decimal literals: 0x10 is 16, 0x15 is 21, while 20 and 30 are written in decimal. The vtable
    /// follows declaration order, so a new method goes at the end and existing lines keep their
    /// positions.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("99A2A29C-84CA-40DB-B5D2-A128B09B232E")]
    public interface IBVIPDeviceReplayMediaSession
    {
        /// <summary>
        /// StartStreaming and PrepareStreaming (DispId 4) take the same five arguments, a BSTR URL
        /// and four uint values. StartStreaming2 takes none. All three are separate slots rather
        /// than overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void StartStreaming([MarshalAs(UnmanagedType.BStr), In] string URL, [In] uint StreamId, [In] uint connectFlags, [In] uint receiveChannels, [In] uint Flags);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void StopStreaming();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void RequestIFrame();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void PrepareStreaming([In, MarshalAs(UnmanagedType.BStr)] string URL, [In] uint StreamId, [In] uint connectFlags, [In] uint receiveChannels, [In] uint Flags);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void StartStreaming2();
        /// <summary>
        /// Values come back through out parameters, not return values. PreserveSig is not set, so a
        /// failing HRESULT is thrown as an exception and the caller never reads the out value.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void GetInUse(out bool inUse);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void SetInUse();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void GetPending(out bool pending);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void SetPending([In] bool pending);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void GetNotAvailable(out bool notAvailable);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void SetNotAvailable([In] bool notAvailable);
        /// <summary>
        /// The slice and seek times are uint, while localTimeOffsetS and PlaybackRate are int, so
        /// only those two can carry negative values such as an offset of -3600.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void SeekAndPlay([In] uint localSliceStartTimeS, [In] uint localSliceEndTimeS, [In] uint localSeekTimeS, [In] uint localSeekTimeMs, [In] int localTimeOffsetS, [In] int PlaybackRate);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void Play([In] int PlaybackRate);
        /// <summary>
        /// The same split applies here: the playback time is uint and the offset is a signed int.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void UpdatePlaybackTime([In] uint localPlaybackTimeS, [In] int localTimeOffsetS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void SetSourceInfo([In, MarshalAs(UnmanagedType.BStr)] string DeviceName, [MarshalAs(UnmanagedType.BStr), In] string MacAddress, [MarshalAs(UnmanagedType.BStr), In] string InputName, [MarshalAs(UnmanagedType.BStr), In] string SourceURL, [In] uint SourceID);
        /// <summary>
        /// numSteps is signed, so a negative count passes through unchanged.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        void Step([In] int numSteps);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        void StartSearch([In] uint localStartTimeS, [In] uint localEndTimeS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        void StopSearch();
        /// <summary>
        /// Each preferred value is a signed int passed straight through, with no bounds applied on
        /// the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void SetPreferredBitRate([In] int preferredBitRateKBitPerS);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPreferredFrameRate([In] int preferredFrameRateFPS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        void SetPreferredWidth([In] int preferredWidth);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        void InstantReplay([In] bool InstantReplay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        void RegionOfInterest([In] float X, [In] float Y, [In] float Size);
        /// <summary>
        /// Both outputs are uint. Combining them as localTimeS * 1000 + localTimeMs in uint
        /// arithmetic overflows once localTimeS exceeds 4294967, so promote to ulong first. For
        /// example, 12 and 345 give 12345.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        void GetVideoFrameSEITime(out uint localTimeS, out uint localTimeMs);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        void GetIsStreaming(out bool isStreaming);
        /// <summary>
        /// Four doubles go in by value and three come back through out parameters, each one 8 bytes
        /// wide.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        void CalcPTS([In] double X, [In] double Y, [In] double width, [In] double height, out double Pan, out double Tilt, out double Scale);
        /// <summary>
        /// Mounting and the video and audio codings below come back as raw ints, with no managed
        /// enum mapping them here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void GetMounting(out int mounting);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        void GetVideoCoding(out int videoCoding);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        void GetAudioCoding(out int audioCoding);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        void GetIsReplay(out bool IsReplay);
    }

    [ComImport, Guid("6922B53E-ACFC-417E-8B06-D53027A22E90"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IBVIPGCACollection
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void AddString([MarshalAs(UnmanagedType.BStr), In] string Item);
    }

    /// <summary>
    /// The get_-prefixed members are declared as ordinary methods, not properties, so callers write
    /// stream.get_Address(out var a).
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("5187DBD9-6F50-4160-8C26-596C5E7EEE96")]
    public interface IBVIPLiveDataStream
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void get_Address([MarshalAs(UnmanagedType.BStr)] out string Address);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void get_Line(out uint nLine);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void get_MacAddress([MarshalAs(UnmanagedType.BStr)] out string MacAddress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void get_CameraName([MarshalAs(UnmanagedType.BStr)] out string CameraName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void get_IPAddress([MarshalAs(UnmanagedType.BStr)] out string IPAddress);
        /// <summary>
        /// deviceProxy arrives as a wrapped IUnknown, and casting it to a specific interface
        /// performs the QueryInterface.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void get_DeviceProxy([MarshalAs(UnmanagedType.IUnknown)] out object deviceProxy);
    }

    /// <summary>
    /// Repeats all six members of IBVIPLiveDataStream in the same order with the same DispIds, then
    /// adds get_SupportsExport as DispId 7. It does not inherit from the first interface because a
    /// ComImport interface does not carry its base's members in its own vtable layout. The IIDs
    /// differ, so casting to each type is a separate QueryInterface that can fail on its own.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("68B5217A-5F62-483A-AC68-DD9AF92C7845")]
    public interface IBVIPLiveDataStream2
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void get_Address([MarshalAs(UnmanagedType.BStr)] out string Address);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void get_Line(out uint nLine);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void get_MacAddress([MarshalAs(UnmanagedType.BStr)] out string MacAddress);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void get_CameraName([MarshalAs(UnmanagedType.BStr)] out string CameraName);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void get_IPAddress([MarshalAs(UnmanagedType.BStr)] out string IPAddress);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void get_DeviceProxy([MarshalAs(UnmanagedType.IUnknown)] out object deviceProxy);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void get_SupportsExport(out bool supportsExport);
    }

    [ComImport, Guid("1A30297C-3BC9-4A4C-8F72-1506EC67B279"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IBVIPMediaDatabase
    {
        /// <summary>
        /// track crosses as a bare IUnknown pointer.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void TrackAvailable([MarshalAs(UnmanagedType.IUnknown), In] object track);
    }

    /// <summary>
    /// GetInUse and SetInUse also appear in IBVIPDeviceReplayMediaSession, at DispIds 6 and 7. Here
    /// they are DispIds 1 and 2 under a different IID, so each interface reaches its own slots.
    /// </summary>
    [ComImport, Guid("357BFC8E-037F-4F79-89B9-3C1C352852A9"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IBVIPMediaSession
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void GetInUse(out bool inUse);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SetInUse();
    }

    /// <summary>
    /// This interface and IBVIPPlaybackControllerEventsHelper each declare only Cleanup at DispId 1
    /// under distinct IIDs. An object has to be cast to the matching type before Cleanup can be
    /// called through it.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("C791B272-D8B4-4360-BCC7-454BCD329A76")]
    public interface IBVIPMediaSessionEventsHelper
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Cleanup();
    }

    [ComImport, Guid("39C7B1B6-0AFE-456C-935E-EE0EE607545F"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IBVIPMediaSessions
    {
        /// <summary>
        /// Item crosses as a bare IUnknown pointer.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.IUnknown), In] object Item);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("1361CE5F-216A-4A9E-BBE2-3EDE20D584E1")]
    public interface IBVIPNameValuePair
    {
        /// <summary>
        /// owner crosses as a bare IUnknown pointer alongside an int Index.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In] int Index, [MarshalAs(UnmanagedType.IUnknown), In] object owner);
    }

    [ComImport, Guid("7179A233-02CD-4A86-A3CA-7382FF1FCB58"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IBVIPNameValuePairs
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Init([MarshalAs(UnmanagedType.IUnknown), In] object owner);
        /// <summary>
        /// ValueChangedEventHandler is a plain vtable method taking an index and a pair object, not
        /// a .NET event, so it is invoked like any other call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void ValueChangedEventHandler([In] int Index, [MarshalAs(UnmanagedType.IUnknown), In] object nameValuePair);
    }

    /// <summary>
    /// Every member takes OneBasedIndex. All except GetIsSupported also take a uint SessionID;
    /// GetIsSupported takes an Encoder uint and a Mechanic flag instead.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("52364C00-F434-4851-AEB4-CBD7F265C11C")]
    public interface IBVIPObjectTracker
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void GetTrackMode(out int pMode, [In] int OneBasedIndex, [In] uint SessionID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void SetTrackMode([In] int Mode, [In] int OneBasedIndex, [In] uint SessionID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void GetIsSupported(out bool pValue, [In] bool Mechanic, [In] int OneBasedIndex, [In] uint Encoder);
        /// <summary>
        /// The object id is passed as ref to its first byte together with Length, for example
        /// TrackObject(ref id[0], id.Length, index, session).
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void TrackObject([In] ref byte pObjectId, [In] int Length, [In] int OneBasedIndex, [In] uint SessionID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void GetTrackStatus(out int pStatus, [In] int OneBasedIndex, [In] uint SessionID);
        /// <summary>
        /// Because PreserveSig is not set, the int result is the COM method's final retval
        /// parameter and a failing HRESULT becomes an exception, so the returned int is never an
        /// HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        int GetTrackedObject([In] ref byte pObjectId, [In] int Length, [In] int OneBasedIndex, [In] uint SessionID);
        /// <summary>
        /// CreateAutoTracker and RemoveAutoTracker take the same index and session pair.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateAutoTracker([In] int OneBasedIndex, [In] uint SessionID);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAutoTracker([In] int OneBasedIndex, [In] uint SessionID);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("BD52DFBF-695A-46A0-9445-01BBFCADFCF5")]
    public interface IBVIPOpenVDPCore
    {
        /// <summary>
        /// Status comes back as a BSTR through an out parameter.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void get_Status([MarshalAs(UnmanagedType.BStr)] out string Status);
    }

    [ComImport, Guid("3F658065-9822-4AE3-A45C-BA7D3F875CE0"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IBVIPPlaybackControllerEventsHelper
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Cleanup();
    }
}
