/*
 * Declares managed views of COM event (outgoing) interfaces so .NET code can receive callbacks
 * from COM components, each paired with delegate types that copy one callback's signature.
 * Interfaces marked InterfaceIsIDispatch are called through IDispatch::Invoke, so each method's
 * DispId decides which method runs. Interfaces marked InterfaceIsIUnknown are called through the
 * vtable, so declaration order decides the slot. Parameter types and MarshalAs attributes must
 * match the native definitions, because the runtime builds the marshalling from them. The
 * delegates are hidden from COM and only give managed handlers a matching shape.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch-only sink: the source raises events by DispId, so renaming a method is harmless,
    /// but changing a DispId stops that callback from arriving.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("F0FE6E7A-3C3F-437E-8AAB-CDE31B43C4C4")]
    public interface _IDeviceFinderEvents
    {
        /// <summary>
        /// InternalCall on a ComImport method means there is no managed body and the runtime
        /// supplies the call. Both events pass the same interface type, so a handler tells
        /// detection from removal only by which method was invoked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void DeviceDetected([In, MarshalAs(UnmanagedType.Interface)] IDeviceInfo pDeviceInfo);
        /// <summary>
        /// DispId 2 must stay distinct from DeviceDetected's 1, or both notifications would route
        /// to one method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void DeviceRemoved([In, MarshalAs(UnmanagedType.Interface)] IDeviceInfo pDeviceInfo);
    }

    /// <summary>
    /// Mirrors DeviceDetected parameter for parameter, MarshalAs included; if the interface method
    /// changes, this delegate must change with it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDeviceFinderEvents_DeviceDetectedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDeviceInfo pDeviceInfo);

    /// <summary>
    /// Same one-to-one mirror of DeviceRemoved.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDeviceFinderEvents_DeviceRemovedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDeviceInfo pDeviceInfo);

    /// <summary>
    /// Every method passes the raising object first as an IDispatch reference, so one handler can
    /// serve several sources and tell them apart by that argument.
    /// </summary>
    [Guid("9BCBC4B4-03B6-4B4D-965C-0589A2DA38CA"), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IDeviceProxyEvents
    {
        /// <summary>
        /// Enum parameters need no marshalling attribute; they travel as their underlying integer
        /// value.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void ConnectionStateChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pEventSource, [In] ConnectResultEnum State);
        /// <summary>
        /// The event payload is marshalled as a COM interface, so the handler receives a runtime
        /// callable wrapper rather than a copied structure.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void DeviceEventReceived([In, MarshalAs(UnmanagedType.IDispatch)] object pEventSource, [In, MarshalAs(UnmanagedType.Interface)] BVIPDeviceEvent pEvent);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void ConfigurationChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pEventSource, [In] ConfigurationActionEnum Action);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void AlarmStateChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pEventSource, [In] AlarmStateEnum AlarmState);
    }

    /// <summary>
    /// Mirrors AlarmStateChanged, keeping the IDispatch marshalling of the source argument.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDeviceProxyEvents_AlarmStateChangedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pEventSource, [In] AlarmStateEnum AlarmState);

    [ComVisible(false)]
    public delegate void _IDeviceProxyEvents_ConfigurationChangedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pEventSource, [In] ConfigurationActionEnum Action);

    [ComVisible(false)]
    public delegate void _IDeviceProxyEvents_ConnectionStateChangedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pEventSource, [In] ConnectResultEnum State);

    /// <summary>
    /// Same shape as _IPFObjectEvents but a different GUID, so the two are distinct COM interfaces
    /// and a sink for one does not serve the other.
    /// </summary>
    [Guid("B0561AD3-8236-4F20-B149-FD4E6559ACE9"), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IPFControlEvents
    {
        /// <summary>
        /// Parameterless notification dispatched as id 1.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Welcome();
    }

    [ComVisible(false)]
    public delegate void _IPFControlEvents_WelcomeEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("D0D025CB-E1DB-4E44-B74B-73C162E6BD96"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IPFObjectEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Welcome();
    }

    [ComVisible(false)]
    public delegate void _IPFObjectEvents_WelcomeEventHandler();

    /// <summary>
    /// IUnknown-based sink with no DispIds: calls land by vtable slot after the three IUnknown
    /// methods, so adding or reordering members here misroutes calls.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("265E630C-6986-4249-8DBA-2652EEAD1225"), ComImport]
    public interface _IOpenAsyncDataStreamEvents
    {
        /// <summary>
        /// Sender and new stream both arrive as interface wrappers, so the handler gets live
        /// objects rather than copies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DataStreamAvailable([In, MarshalAs(UnmanagedType.Interface)] OpenAsyncDataStream pSender, [In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
    }

    /// <summary>
    /// Vtable order is DeviceDetected, DeviceRemoved, DeviceDetected2; DeviceDetected2 must stay
    /// last to keep the first two slots in place.
    /// </summary>
    [ComImport, Guid("9C5415C3-18F8-4487-A2B4-2A8560C3B880"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IOpenDeviceDetectEvents
    {
        /// <summary>
        /// The five strings are marshalled as BSTRs and turned into managed strings on entry; the
        /// two enums and Flags pass as plain integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeviceDetected([MarshalAs(UnmanagedType.BStr)] string MacAddress, [MarshalAs(UnmanagedType.BStr)] string IPAddress, [MarshalAs(UnmanagedType.BStr)] string ProgID, [MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Description, DeviceTypeEnum DeviceType, DeviceSubtypeEnum DeviceSubType, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeviceRemoved([MarshalAs(UnmanagedType.BStr)] string DeviceAddress, AddressTypeEnum AddressType);
        /// <summary>
        /// Delivers the detected device as one IDeviceInfo interface instead of the separate string
        /// and enum arguments of DeviceDetected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeviceDetected2([MarshalAs(UnmanagedType.Interface)] IDeviceInfo pValue);
    }

    [ComVisible(false)]
    public delegate void _IOpenDeviceDetectEvents_DeviceDetected2EventHandler([MarshalAs(UnmanagedType.Interface)] IDeviceInfo pValue);

    /// <summary>
    /// Must keep all eight parameters in the same order and with the same BStr marshalling as
    /// DeviceDetected.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOpenDeviceDetectEvents_DeviceDetectedEventHandler([MarshalAs(UnmanagedType.BStr)] string MacAddress, [MarshalAs(UnmanagedType.BStr)] string IPAddress, [MarshalAs(UnmanagedType.BStr)] string ProgID, [MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Description, DeviceTypeEnum DeviceType, DeviceSubtypeEnum DeviceSubType, int Flags);

    [ComVisible(false)]
    public delegate void _IOpenDeviceDetectEvents_DeviceRemovedEventHandler([MarshalAs(UnmanagedType.BStr)] string DeviceAddress, AddressTypeEnum AddressType);

    [ComImport, Guid("D611FBD6-440D-47FA-A185-777491214A8A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IOpenLiveStreamEvents3
    {
        /// <summary>
        /// A bool on a COM interface method with no MarshalAs marshals as VARIANT_BOOL, so the
        /// native side must send that two-byte form; the sender arrives as a plain IUnknown object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExclusiveROI([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In] bool Value);
    }

    /// <summary>
    /// Vtable order is TrackModeChanged, ObjectTracked, TrackStatusChanged; keep it.
    /// </summary>
    [Guid("8637ECC5-0637-44C3-A905-ED8FBF023AB6"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IOpenObjectTrackerEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TrackModeChanged([In] ObjectTrackerModeEnum Mode);
        /// <summary>
        /// ref sbyte marshals as a pointer to one signed byte and the marshaller attaches no
        /// length, so Length, passed beside it, is the only count the handler receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ObjectTracked([In] ref sbyte pObjectId, [In] int Length);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TrackStatusChanged([In] OpenObjectTrackerStatusEnum Status);
    }

    /// <summary>
    /// Keeps the ref modifier, so the handler gets the same by-reference argument as ObjectTracked.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOpenObjectTrackerEvents_ObjectTrackedEventHandler([In] ref sbyte pObjectId, [In] int Length);

    [ComVisible(false)]
    public delegate void _IOpenObjectTrackerEvents_TrackModeChangedEventHandler([In] ObjectTrackerModeEnum Mode);

    [ComVisible(false)]
    public delegate void _IOpenObjectTrackerEvents_TrackStatusChangedEventHandler([In] OpenObjectTrackerStatusEnum Status);

    /// <summary>
    /// Vtable order is SeekTime, StepCount, PlaybackTime2.
    /// </summary>
    [ComImport, Guid("414877E5-0B6C-4ADA-B05E-9E7EBD258C85"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IOpenPlaybackControllerEvents
    {
        /// <summary>
        /// The time arrives as a Time64 interface wrapper alongside an integer rate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SeekTime([In, MarshalAs(UnmanagedType.Interface)] Time64 pSeekTime, [In] int Rate);
        /// <summary>
        /// Passes the affected stream as an interface together with a frame count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StepCount([In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream, [In] int Frames);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PlaybackTime2([In, MarshalAs(UnmanagedType.Interface)] Time64 pCurrentPlaybackTime, [In] int Rate);
    }

    [ComVisible(false)]
    public delegate void _IOpenPlaybackControllerEvents_PlaybackTime2EventHandler([In, MarshalAs(UnmanagedType.Interface)] Time64 pCurrentPlaybackTime, [In] int Rate);

    [ComVisible(false)]
    public delegate void _IOpenPlaybackControllerEvents_SeekTimeEventHandler([In, MarshalAs(UnmanagedType.Interface)] Time64 pSeekTime, [In] int Rate);

    [ComVisible(false)]
    public delegate void _IOpenPlaybackControllerEvents_StepCountEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream, [In] int Frames);

    /// <summary>
    /// Single-method sink; OnFinalState carries no arguments, so a handler learns only that the
    /// call happened.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("8487177A-B81C-48C9-B01A-1F5BB9C93EBF")]
    public interface _IOpenRequestEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinalState();
    }

    [ComVisible(false)]
    public delegate void _IOpenRequestEvents_OnFinalStateEventHandler();

    /// <summary>
    /// Vtable order is VcaConfigState, then VcaConfigDownloadedInfo.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("8086AAE1-E75A-46A0-8FFC-4FE9B3C51CC3")]
    public interface _IOpenVcaConfigurationEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VcaConfigState(VcaConfigStateEnum State);
        /// <summary>
        /// A byte[] with no MarshalAs on a COM interface method marshals as a SAFEARRAY by default,
        /// so the native side must send a SAFEARRAY of bytes; Status is a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VcaConfigDownloadedInfo(int Status, byte[] DownloadedInfo);
    }

    /// <summary>
    /// Keeps byte[] without MarshalAs so the delegate's default marshalling matches the interface
    /// method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEventHandler(int Status, byte[] DownloadedInfo);

    [ComVisible(false)]
    public delegate void _IOpenVcaConfigurationEvents_VcaConfigStateEventHandler(VcaConfigStateEnum State);

    /// <summary>
    /// Dispatch sink with two events routed by DispIds 1 and 2.
    /// </summary>
    [ComImport, Guid("21B4D13C-A22F-448B-B6BA-DBD2EEC6ED60"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMediaDatabaseEvents
    {
        /// <summary>
        /// All three values pass by value; Status uses an enum type, not a raw int.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Progress([In] int TransactionID, [In] int ProgressPercent, [In] MitaLiaHresultEnum Status);
        /// <summary>
        /// InfoText arrives as a BSTR and is converted to a managed string.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Info([MarshalAs(UnmanagedType.BStr)] string InfoText);
    }

    [ComVisible(false)]
    public delegate void _IMediaDatabaseEvents_InfoEventHandler([MarshalAs(UnmanagedType.BStr)] string InfoText);

    [ComVisible(false)]
    public delegate void _IMediaDatabaseEvents_ProgressEventHandler([In] int TransactionID, [In] int ProgressPercent, [In] MitaLiaHresultEnum Status);

    /// <summary>
    /// Dispatch sink; attribute order within the brackets does not matter, only the DispId values
    /// do.
    /// </summary>
    [Guid("A5AFB278-0637-40A7-8B8A-E38F2029666A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMediaFileWriterEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void RecordingStopped([In] RecordingStoppedEnum Reason);
        /// <summary>
        /// Five arguments in a fixed order; the Time64 is an interface wrapper while the other four
        /// are plain ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Progress([In] int TotalEstSec, [In] int ElapsedSec, [In] int KBytesWritten, [In, MarshalAs(UnmanagedType.Interface)] Time64 pCurrentRecTime, [In] int ErrorCount);
        /// <summary>
        /// The file name arrives as a BSTR.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void NewFileCreated([In, MarshalAs(UnmanagedType.BStr)] string Filename);
    }

    [ComVisible(false)]
    public delegate void _IMediaFileWriterEvents_ProgressEventHandler([In] int TotalEstSec, [In] int ElapsedSec, [In] int KBytesWritten, [In, MarshalAs(UnmanagedType.Interface)] Time64 pCurrentRecTime, [In] int ErrorCount);

    [ComVisible(false)]
    public delegate void _IMediaFileWriterEvents_RecordingStoppedEventHandler([In] RecordingStoppedEnum Reason);

    /// <summary>
    /// Four dispatch events; the first three share the IObject parameter and differ only by DispId.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("8B739A45-F52E-444D-A1F7-DF41373E3CAF")]
    public interface _IObjectTrackerEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void ObjectTracked([In, MarshalAs(UnmanagedType.Interface)] IObject pObject);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void ObjectUntracked([In, MarshalAs(UnmanagedType.Interface)] IObject pObject);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void ObjectLost([In, MarshalAs(UnmanagedType.Interface)] IObject pObject);
        /// <summary>
        /// DispId 4 must stay unique among the four.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void TrackModeChanged([In] ObjectTrackerModeEnum Mode);
    }

    [ComVisible(false)]
    public delegate void _IObjectTrackerEvents_ObjectLostEventHandler([In, MarshalAs(UnmanagedType.Interface)] IObject pObject);

    [ComVisible(false)]
    public delegate void _IObjectTrackerEvents_ObjectTrackedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IObject pObject);

    [ComVisible(false)]
    public delegate void _IObjectTrackerEvents_ObjectUntrackedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IObject pObject);

    /// <summary>
    /// Mirrors TrackModeChanged; its parameter list matches
    /// _IOpenObjectTrackerEvents_TrackModeChangedEventHandler but the two are separate delegate
    /// types and not interchangeable.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IObjectTrackerEvents_TrackModeChangedEventHandler([In] ObjectTrackerModeEnum Mode);
}
