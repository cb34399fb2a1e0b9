/*
 * Declares COM interop for several IDispatch event source interfaces, plus delegates that mirror
 * their methods, so .NET code can receive callbacks from a COM component. The component raises an
 * event by calling IDispatch::Invoke with a DispId. The runtime maps that id to the matching
 * interface method here and converts the VARIANT arguments into the declared parameter types. Each
 * delegate copies one method's parameter list so handlers can be attached as .NET events. The
 * stream handler interface repeats the stream interface's events with a leading TransactionID and
 * keeps the same DispId numbering, from 1 to 0x10.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the interface id the COM component uses for this event source, because
    /// connecting a sink looks the interface up by this id; changing it stops every callback in
    /// this interface from arriving.
    /// </summary>
    [ComImport, Guid("4D478DDA-5F7D-4F0F-88EE-04FE889972BA"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IBVIPStreamEvents
    {
        /// <summary>
        /// Dispatch routes by DispId, not by method name or declaration order, so renaming a method
        /// is harmless while renumbering a DispId sends the call to the wrong method or to none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void StreamConnectionStateChanged([In] uint ConnectionState);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void SessionIdChanged([In] uint SessionID);
        /// <summary>
        /// PlaybackTime arrives as an OLE Automation DATE converted to DateTime, and
        /// localTimeOffsetS is a separate signed int, so negative values are representable and are
        /// not folded into the DateTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void PlaybackTimeChanged([In] DateTime PlaybackTime, [In] int localTimeOffsetS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void StreamRecordingStopped([In] uint Reason);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void StreamRecordingProgressChanged([In] uint KBytesWritten, [In] uint ErrorCount);
        /// <summary>
        /// BStr marshaling turns the COM string into a managed string, and a null BSTR arrives as
        /// null, so handlers have to accept a null Filename.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void NewMediaFileCreated([In, MarshalAs(UnmanagedType.BStr)] string Filename);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void SliceEndReached([In] uint localSliceStartTimeS, [In] uint localSliceEndTimeS);
        /// <summary>
        /// All time values here are unsigned except localTimeOffsetS, which is a signed int like
        /// the one in PlaybackTimeChanged; eventTypes is passed through as a plain uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void SearchResultAvailable([In] uint localStartTimeS, [In] uint localEndTimeS, [In] int localTimeOffsetS, [In] uint eventTypes);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void SearchProgressChanged([In] uint Progress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void VcaConfigStateChanged([In] uint VcaConfigState);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void VideoFrameSEITimeChanged([In] uint localTimeS, [In] uint localTimeMs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void ViewTypeChanged([In] uint ViewType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void FirstFrameReceived([In] uint oneBasedCameoIndex);
        /// <summary>
        /// wParam and lParam are 32-bit int here, unlike KeyAction in _ICameoEvents, which declares
        /// them as ulong.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void MouseAction([In] uint oneBasedCameoIndex, [In] int Evt, [In] int wParam, [In] int lParam);
        /// <summary>
        /// UnmanagedType.Struct on object marshals each parameter as a VARIANT, so Param1 and
        /// Param2 can hold any automation type and their managed type is only known at run time;
        /// check it before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void VideoStatusChanged([In] uint oneBasedCameoIndex, [In] int Status, [In, MarshalAs(UnmanagedType.Struct)] object Param1, [In, MarshalAs(UnmanagedType.Struct)] object Param2);
        /// <summary>
        /// DispId 0x10 is 16, which continues the sequence after 15; both strings are BSTRs and
        /// either can arrive as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void FileNameChanged([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string actualFileName);
    }

    /// <summary>
    /// Each delegate below repeats one event method's parameter list, including [In] and MarshalAs,
    /// so arguments can be forwarded unchanged; ComVisible(false) keeps these delegate types out of
    /// any COM type export.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_FirstFrameReceivedEventHandler([In] uint oneBasedCameoIndex);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_MouseActionEventHandler([In] uint oneBasedCameoIndex, [In] int Evt, [In] int wParam, [In] int lParam);

    /// <summary>
    /// Carries the same DateTime and signed offset pair as PlaybackTimeChanged, in the same order.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_PlaybackTimeChangedEventHandler([In] DateTime PlaybackTime, [In] int localTimeOffsetS);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_SearchProgressChangedEventHandler([In] uint Progress);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_SearchResultAvailableEventHandler([In] uint localStartTimeS, [In] uint localEndTimeS, [In] int localTimeOffsetS, [In] uint eventTypes);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_SessionIdChangedEventHandler([In] uint SessionID);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_SliceEndReachedEventHandler([In] uint localSliceStartTimeS, [In] uint localSliceEndTimeS);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler([In] uint ConnectionState);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_StreamRecordingProgressChangedEventHandler([In] uint KBytesWritten, [In] uint ErrorCount);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_StreamRecordingStoppedEventHandler([In] uint Reason);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_VcaConfigStateChangedEventHandler([In] uint VcaConfigState);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_VideoFrameSEITimeChangedEventHandler([In] uint localTimeS, [In] uint localTimeMs);

    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_ViewTypeChangedEventHandler([In] uint ViewType);

    /// <summary>
    /// This interface has its own Guid, so it is connected as an event source separate from
    /// _IBVIPStreamEvents, even though its methods mirror that interface one to one.
    /// </summary>
    [ComImport, Guid("15A87F83-F3C6-4EAB-A5A2-850FB79CB954"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IBVIPStreamHandlerEvents
    {
        /// <summary>
        /// TransactionID is the first parameter of every method in this interface, and the
        /// remaining parameters match the method with the same DispId in _IBVIPStreamEvents; for
        /// example, DispId 1 here is StreamConnectionStateChanged with TransactionID added in
        /// front.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void StreamConnectionStateChanged2([In] uint TransactionID, [In] uint ConnectionState);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void SessionIdChanged2([In] uint TransactionID, [In] uint SessionID);
        /// <summary>
        /// The DateTime parameter is named playbackTimeUTC here but PlaybackTime in
        /// _IBVIPStreamEvents; parameter names have no effect on dispatch, and only the DispId and
        /// types matter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void PlaybackTimeChanged2([In] uint TransactionID, [In] DateTime playbackTimeUTC, [In] int localTimeOffsetS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void StreamRecordingStopped2([In] uint TransactionID, [In] uint Reason);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void StreamRecordingProgressChanged2([In] uint TransactionID, [In] uint KBytesWritten, [In] uint ErrorCount);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void NewMediaFileCreated2([In] uint TransactionID, [In, MarshalAs(UnmanagedType.BStr)] string Filename);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void SliceEndReached2([In] uint TransactionID, [In] uint localSliceStartTimeS, [In] uint localSliceEndTimeS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void SearchResultAvailable2([In] uint TransactionID, [In] uint localStartTimeS, [In] uint localEndTimeS, [In] int localTimeOffsetS, [In] uint eventTypes);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void SearchProgressChanged2([In] uint TransactionID, [In] uint Progress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void VcaConfigStateChanged2([In] uint TransactionID, [In] uint VcaConfigState);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void VideoFrameSEITimeChanged2([In] uint TransactionID, [In] uint localTimeS, [In] uint localTimeMs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void ViewTypeChanged2([In] uint TransactionID, [In] uint ViewType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void FirstFrameReceived2([In] uint TransactionID, [In] uint oneBasedCameoIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void MouseAction2([In] uint TransactionID, [In] uint oneBasedCameoIndex, [In] int Evt, [In] int wParam, [In] int lParam);
        /// <summary>
        /// As in VideoStatusChanged, both trailing parameters are VARIANTs marshaled as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void VideoStatusChanged2([In] uint TransactionID, [In] uint oneBasedCameoIndex, [In] int Status, [In, MarshalAs(UnmanagedType.Struct)] object Param1, [In, MarshalAs(UnmanagedType.Struct)] object Param2);
        /// <summary>
        /// Two BSTR strings follow the TransactionID, and each can arrive as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void FileNameChanged2([In] uint TransactionID, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string actualFileName);
    }

    /// <summary>
    /// These delegates also take TransactionID as their first parameter to match the interface
    /// above; keep them in step with any signature change there, since arguments are passed to them
    /// in order.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_FirstFrameReceived2EventHandler([In] uint TransactionID, [In] uint oneBasedCameoIndex);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_MouseAction2EventHandler([In] uint TransactionID, [In] uint oneBasedCameoIndex, [In] int Evt, [In] int wParam, [In] int lParam);

    /// <summary>
    /// Mirrors PlaybackTimeChanged2: TransactionID first, then the DateTime and the signed offset.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_PlaybackTimeChanged2EventHandler([In] uint TransactionID, [In] DateTime playbackTimeUTC, [In] int localTimeOffsetS);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_SearchProgressChanged2EventHandler([In] uint TransactionID, [In] uint Progress);

    /// <summary>
    /// Takes five parameters: TransactionID followed by the four values of SearchResultAvailable,
    /// in the same order.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_SearchResultAvailable2EventHandler([In] uint TransactionID, [In] uint localStartTimeS, [In] uint localEndTimeS, [In] int localTimeOffsetS, [In] uint eventTypes);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_SessionIdChanged2EventHandler([In] uint TransactionID, [In] uint SessionID);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_SliceEndReached2EventHandler([In] uint TransactionID, [In] uint localSliceStartTimeS, [In] uint localSliceEndTimeS);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2EventHandler([In] uint TransactionID, [In] uint ConnectionState);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2EventHandler([In] uint TransactionID, [In] uint KBytesWritten, [In] uint ErrorCount);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_StreamRecordingStopped2EventHandler([In] uint TransactionID, [In] uint Reason);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_VcaConfigStateChanged2EventHandler([In] uint TransactionID, [In] uint VcaConfigState);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2EventHandler([In] uint TransactionID, [In] uint localTimeS, [In] uint localTimeMs);

    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_ViewTypeChanged2EventHandler([In] uint TransactionID, [In] uint ViewType);

    /// <summary>
    /// An IDispatch event interface with its own Guid and DispIds 1 to 4; its methods take enum
    /// values where the stream interfaces use plain int and uint codes.
    /// </summary>
    [ComImport, Guid("C02EE7D4-0118-454E-8769-78571AB13D2C"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ICameoEvents
    {
        /// <summary>
        /// Evt is converted from the COM integer to MouseEventEnum, and a value that matches no
        /// named member still arrives, so handlers should not assume it is one of the defined
        /// constants.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void MouseAction([In] MouseEventEnum Evt, [In] int wParam, [In] int lParam);
        /// <summary>
        /// Param1 and Param2 are VARIANTs marshaled as object, as in the stream video status
        /// events, so their managed type is only known at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void VideoStatus([In] VideoStatusEnum Status, [In, MarshalAs(UnmanagedType.Struct)] object Param1, [In, MarshalAs(UnmanagedType.Struct)] object Param2);
        /// <summary>
        /// pInfo is passed as a COM interface pointer and reaches the handler wrapped as
        /// CameoInformation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void InformationChanged([In, MarshalAs(UnmanagedType.Interface)] CameoInformation pInfo);
        /// <summary>
        /// wParam and lParam are 64-bit ulong here, unlike the int pair in MouseAction; the
        /// matching delegate below uses the same types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void KeyAction([In] KeyEventEnum Evt, [In] ulong wParam, [In] ulong lParam);
    }

    /// <summary>
    /// Each _ICameoEvents delegate must match its interface method's parameter types and MarshalAs
    /// settings exactly, including the enum and ulong types.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICameoEvents_InformationChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] CameoInformation pInfo);

    [ComVisible(false)]
    public delegate void _ICameoEvents_KeyActionEventHandler([In] KeyEventEnum Evt, [In] ulong wParam, [In] ulong lParam);

    [ComVisible(false)]
    public delegate void _ICameoEvents_MouseActionEventHandler([In] MouseEventEnum Evt, [In] int wParam, [In] int lParam);

    /// <summary>
    /// Every event passes the IDataStream that raised it as the first argument, so a handler can
    /// tell which stream it came from. These parameters lack [In], but by-value parameters are
    /// marshaled in only by default, so they behave the same as in the other interfaces.
    /// </summary>
    [ComImport, Guid("50B44D3C-28ED-42C2-9BC7-0AD6B70DA747"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IDataStreamEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Disconnected([MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
        /// <summary>
        /// Volume is a signed int passed as received; no range is enforced on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void VolumeChanged([MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream, int Volume);
        /// <summary>
        /// State uses ConnectResultEnum, the same enum that _IDeviceConnectorEvents.ConnectResult
        /// reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void ConnectionStateChanged([MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream, ConnectResultEnum State);
    }

    /// <summary>
    /// These delegates also carry the IDataStream argument, marshaled as an interface pointer just
    /// as in _IDataStreamEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDataStreamEvents_ConnectionStateChangedEventHandler([MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream, ConnectResultEnum State);

    [ComVisible(false)]
    public delegate void _IDataStreamEvents_DisconnectedEventHandler([MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);

    [ComVisible(false)]
    public delegate void _IDataStreamEvents_VolumeChangedEventHandler([MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream, int Volume);

    /// <summary>
    /// A single-method event interface, so DispId 1 is the only id it handles.
    /// </summary>
    [ComImport, Guid("F1B56319-ACAF-4E4A-B447-15FF909F1CC2"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IDeviceConnectorEvents
    {
        /// <summary>
        /// Passes the result code, the URL as a BSTR, and the IDeviceProxy as a COM interface
        /// pointer, in that order; the URL can arrive as null like any BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void ConnectResult([In] ConnectResultEnum ConnectResult, [In, MarshalAs(UnmanagedType.BStr)] string URL, [In, MarshalAs(UnmanagedType.Interface)] IDeviceProxy pDeviceProxy);
    }
}
