/*
 * Declares managed views of native COM interfaces so .NET code can call the native objects through
 * runtime-callable wrappers. No member has a managed body: every interface is ComImport and every
 * accessor or method is InternalCall, so the runtime forwards each call to the COM object. Calls
 * go by vtable slot, or by DispId when a late-bound IDispatch caller uses a dual interface.
 * Collection interfaces expose DispId -4 through a custom marshaler so foreach works over the
 * native enumerator. IMediaSession2 and IMediaSession3 repeat their base members in the same order
 * so their slot layouts line up with the native ones.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security.Permissions;
namespace EvleDex
{
    /// <summary>
    /// A dual interface, callable through its vtable or through IDispatch by these DispIds. Slots
    /// follow declaration order after IUnknown and IDispatch, so moving a method sends calls to the
    /// wrong native function. The four Items methods each receive the timing batch as an interface
    /// pointer marked [In], so it is passed in only and nothing is copied back.
    /// </summary>
    [Guid("8AFEB1E7-DD64-4DAC-99B4-E5E39465E2FA"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IMediaItemTimingReceiver
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Flush();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void ItemsArrived([In, MarshalAs(UnmanagedType.Interface)] IMediaItemTimings pTimings);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void ItemsDecoded([In, MarshalAs(UnmanagedType.Interface)] IMediaItemTimings pTimings);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ItemsDropped([In, MarshalAs(UnmanagedType.Interface)] IMediaItemTimings pTimings);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void ItemsRendered([In, MarshalAs(UnmanagedType.Interface)] IMediaItemTimings pTimings);
    }
    /// <summary>
    /// A read-only collection of timing entries. DispId 0 with FDefaultCollelem makes the indexer
    /// the default element for late-bound callers. Which index the first element has is decided on
    /// the native side.
    /// </summary>
    [Guid("3BD1F71E-43E1-4ED3-A68D-FD676791B55B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IMediaItemTimings : System.Collections.IEnumerable
    {
        [DispId(0)]
        IMediaItemTiming this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0), TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator. The new modifier replaces IEnumerable.GetEnumerator, so
        /// foreach goes through this marshaled slot.
        /// </summary>
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
    }
    /// <summary>
    /// DefaultMember names SessionID, matching its DispId 0, so a late-bound default-property read
    /// returns SessionID. The strings carry no MarshalAs, and COM interfaces marshal strings as
    /// BSTR by default, which matches the explicit BStr used in the derived interfaces.
    /// </summary>
    [Guid("F86FADE9-BB18-4FA1-A336-4B9F899AED89"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport, DefaultMember("SessionID")]
    public interface IMediaSession
    {
        [DispId(0)]
        string SessionID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataStream GetVideoStream();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataStream GetAudioStream();

        [DispId(6)]
        string SourceURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        string SinkURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    /// <summary>
    /// COM interop does not lay out an inherited interface's members in a derived interface's
    /// vtable, so every base member is declared again here in the same order before SourceID.
    /// Leaving one out or reordering them would shift SourceID to another slot.
    /// </summary>
    [Guid("6CE16B51-F2BC-43FD-94D0-24C739F2DCB5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport, DefaultMember("SessionID")]
    public interface IMediaSession2 : IMediaSession
    {
        [DispId(0)]
        string SessionID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IDataStream GetVideoStream();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new IDataStream GetAudioStream();
        [DispId(6)]
        string SourceURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        [DispId(7)]
        string SinkURL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// SourceID comes after the repeated base members, so it takes the next slot and the next
        /// DispId, 8.
        /// </summary>
        [DispId(8)]
        int SourceID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
    }
    /// <summary>
    /// Repeats all of IMediaSession2 in order with new so the vtable prefix matches, then appends
    /// URL and TrackID as DispIds 9 and 10. A cast from a session wrapper to this interface makes
    /// the runtime call QueryInterface with this Guid. The cast throws InvalidCastException if the
    /// object does not implement it.
    /// </summary>
    [Guid("A537805B-19C7-4CBF-96F8-C77E24EC1752"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport, DefaultMember("SessionID")]
    public interface IMediaSession3 : IMediaSession2
    {
        [DispId(0)]
        new string SessionID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IDataStream GetVideoStream();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        new IDataStream GetAudioStream();
        [DispId(6)]
        new string SourceURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        [DispId(7)]
        new string SinkURL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(8)]
        new int SourceID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
        [DispId(9)]
        string URL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(10)]
        int TrackID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
        }
    }
    /// <summary>
    /// Offers enumeration and removal only, with no Count or indexer, so callers find a session by
    /// enumerating and pass the same interface pointer back to Remove.
    /// </summary>
    [Guid("E49E8003-22EF-409C-B258-04844118D2A6"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IMediaSessions : System.Collections.IEnumerable
    {
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IMediaSession pMediaSession);
    }
    /// <summary>
    /// Exposes its settings as get-only properties, so a managed caller cannot change them through
    /// this interface. AutoStart is a bool, which COM interop marshals as VARIANT_BOOL by default.
    /// </summary>
    [Guid("995376FF-634E-478C-A6D7-C99763E89CBD"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IMulticastConfiguration
    {
        [DispId(1)]
        string Address
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        [DispId(2)]
        int Port
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        [DispId(3)]
        int TTL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        bool AutoStart
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    /// <summary>
    /// Both flags can be read and written. Each setter takes its value as [In], so the value goes
    /// only from caller to object.
    /// </summary>
    [Guid("893A4524-70FD-4349-AA32-06E7489D24A0"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface INameValuePairInt
    {
        [DispId(1)]
        bool NameReadOnly
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        [DispId(2)]
        bool ValueReadOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [DispId(2)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
    /// <summary>
    /// The indexer takes an object, which crosses as a VARIANT. The native side decides which index
    /// types it accepts and what it does with the others.
    /// </summary>
    [Guid("58C8E473-C78B-4287-B40C-69D5D3215DCD"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface INameValuePairs : System.Collections.IEnumerable
    {
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(0)]
        INameValuePair this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Passes the pair as an interface pointer. The collection gets a reference to the caller's
        /// object, not a copy made by the marshaler.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddItem([In, MarshalAs(UnmanagedType.Interface)] INameValuePair pNameValuePair);
    }
    /// <summary>
    /// An IUnknown-only interface, so it is reached through its vtable alone and has no IDispatch
    /// access. With no PreserveSig, a failing HRESULT becomes an exception and the int result is
    /// the retval. pObjectId crosses as a pointer to a single sbyte, and BufferSize is the only
    /// length the callee receives.
    /// </summary>
    [Guid("13E3DB48-4CF4-4CF5-A923-46B4189FEF01"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectInt
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetObjectId([In] ref sbyte pObjectId, [In] int BufferSize);
    }
    /// <summary>
    /// Follows the same collection pattern as IMediaItemTimings: default element at DispId 0,
    /// enumerator at -4 and Count at 1. AddItem at DispId 2 appends an object passed by interface
    /// pointer.
    /// </summary>
    [Guid("164A293E-57EF-4F93-8476-D4F26BB76410"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IObjects : System.Collections.IEnumerable
    {
        [DispId(0)]
        IObject this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0), TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddItem([In, MarshalAs(UnmanagedType.Interface)] IObject pObject);
    }
    /// <summary>
    /// An IUnknown-only interface with four methods whose vtable slots follow this order. The
    /// managed code here sets no order of calls; any order the stream object requires is enforced
    /// natively.
    /// </summary>
    [Guid("F2D5DF39-5108-49C7-AAE7-5C7F01F8F52F"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenAsyncDataStream
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RequestDataStream();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataStream TryGetDataStream();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IDataStream ForceGetDataStream();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReturnDataStream([In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
    }
    /// <summary>
    /// Exposes RcpSessionId as set-only, so managed callers can write the id but not read it back.
    /// On an IUnknown-only interface the DispId plays no part in dispatch, and the call goes
    /// through the vtable slot.
    /// </summary>
    [Guid("1C6C9CA1-1B23-4DE7-BAE1-169DD2861ABF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IOpenBvipMediaSourceControl
    {
        [DispId(1610678272)]
        uint RcpSessionId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
    /// <summary>
    /// Both properties are get-only. The certificate is returned as an interface pointer, and the
    /// interval as a plain int.
    /// </summary>
    [Guid("D422C008-A0C4-4B2D-8B94-4B8AB9ADF6D2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IOpenBvipMediaSourceProperties
    {
        [DispId(1610678272)]
        Certificate WatermarkingCertificate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610678272)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(1610678273)]
        int WatermarkingInterval
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610678273)]
            get;
        }
    }
    /// <summary>
    /// wParam and lParam are declared ulong, so they cross as 64-bit values whatever the process
    /// bitness. Message crosses as a 32-bit uint.
    /// </summary>
    [Guid("21FAC90E-9F3B-4A30-9B26-50B761231750"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IOpenCameo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFullScreenMode([In] bool fullScreen);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PostWindowMessage([In] uint Message, [In] ulong wParam, [In] ulong lParam);
    }
    /// <summary>
    /// AddItem takes any object and hands it to the native side as a bare IUnknown pointer, so the
    /// item needs no IDispatch support.
    /// </summary>
    [Guid("53139534-C630-4B86-BB8C-1EAA432496B7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IOpenCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddItem([In, MarshalAs(UnmanagedType.IUnknown)] object pItem);
    }
    /// <summary>
    /// FOleAutomation restricts the interface to automation-compatible types, which is why the
    /// clock values come back as long and uint out parameters.
    /// </summary>
    [Guid("A8FCA3CF-9CB1-4F84-B62C-6A3214B87D99"), ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenCore
    {
        /// <summary>
        /// Returns all three values in one call, so the time, its tick rate and its uncertainty
        /// belong to the same reading. Calling it three times would not give that.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCurrentSystemTime(out long TimeInTicks, out uint TicksPerMs, out uint UncertaintyInTicks);

        [DispId(0x60010001)]
        string MainDirectory { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILiveDataStream CreateLiveDataStream([In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBuffer CreateBuffer();
    }
    /// <summary>
    /// A separate interface that does not derive from IOpenCore. Code holding an IOpenCore wrapper
    /// reaches it by casting, which triggers QueryInterface with this Guid.
    /// </summary>
    [Guid("EFEC5055-BD0C-40FD-8D2E-8180195FF803"), ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenCore2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DiagnosticLog CreateDiagnosticLog();
    }
    /// <summary>
    /// Five independent setters that fill in a result record one field at a time. The two times
    /// travel as interface pointers and the rest as ints.
    /// </summary>
    [Guid("83203932-8CBA-49E1-80D5-940FBB980A9E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IOpenDataSizeResult
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStartTime([In, MarshalAs(UnmanagedType.Interface)] Time64 pStartTime);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetEndTime([In, MarshalAs(UnmanagedType.Interface)] Time64 pEndTime);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTrackID([In] int TrackID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDataSize([In] int DataSize);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetResultCode([In] int ResultCode);
    }
    /// <summary>
    /// GetStream returns a bare IUnknown as object for the given index. Callers must cast the
    /// result to the interface they need, which issues another QueryInterface.
    /// </summary>
    [Guid("E57DD34A-93FE-4C94-BD18-78E6A56667E9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IOpenDataStream3
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetStream([In] uint Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableEvents();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableEvents();
    }
    /// <summary>
    /// MarshalAs Struct on an out object means the value arrives as a VARIANT and is unpacked into
    /// whatever managed type it holds. pValid is filled by the same call.
    /// </summary>
    [Guid("7E23CF92-FB97-43EB-9F0F-07296CE5D5BD"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenDatastreamSession
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetId([Out, MarshalAs(UnmanagedType.Struct)] out object pValue, out bool pValid);
    }
}
