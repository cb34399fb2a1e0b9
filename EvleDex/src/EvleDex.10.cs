/*
 * Declares .NET views of COM interfaces whose implementations live in a COM server, so each member
 * here is a call the runtime forwards through COM and none has a managed body. IRawEventConfig
 * hands out two IRawEventFilter objects, IRelays indexes and enumerates IRelay objects, and
 * IPlaybackController exposes a media-session collection while the vtable-only
 * IPlaybackControllerInt takes sessions in through AddMediaSession. ISearchSession,
 * ISearchSession2 and ISearchSession3 form a chain in which each interface redeclares the previous
 * members in the same order and appends new ones. No managed state is kept; the declarations only
 * fix dispatch ids, vtable order and marshaling.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using stdole;

#pragma warning disable 1591

namespace EvleDex
{
    /// <summary>
    /// Dual interface: members are reachable both late-bound through IDispatch by dispatch id and
    /// early-bound through the vtable, so the declaration order below fixes the vtable slots and
    /// must not change. FNonExtensible says the object's dispatch surface holds only these members.
    /// </summary>
    [ComImport]
    [Guid("3BAE9746-410A-4044-B984-4288EF144203")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IPFControl
    {
        /// <summary>
        /// SpecialName with the let_ prefix marks a property put-by-value accessor written as a
        /// method, so the font object is handed over as a property value rather than assigned by
        /// reference. The negative dispatch id is one of the reserved standard ids. FBindable marks
        /// the property as raising change notifications, and FRequestEdit marks it as asking
        /// permission before it changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(-512)]
        [TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        void let_Font([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IFontDisp")] IFontDisp ppFont);

        /// <summary>
        /// Same put-by-value pattern and flags as let_Font, here for the mouse-pointer picture.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(-522)]
        [TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        void let_MouseIcon([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IPictureDisp")] IPictureDisp ppMouseIcon);

        /// <summary>
        /// Same pattern again for the picture; the different order of the attributes has no effect
        /// on the binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        [DispId(-523)]
        void let_Picture([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IPictureDisp")] IPictureDisp ppPicture);

        /// <summary>
        /// Hello takes dispatch id 1 and the vtable slot after the three property setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Hello();
    }

    /// <summary>
    /// Shares no inheritance with IPFControl even though both declare Hello with dispatch id 1, so
    /// code holding one of them casts the wrapper to get the other, and that cast makes the runtime
    /// query the object for the other interface.
    /// </summary>
    [ComImport]
    [Guid("F2B24B55-F69C-4EC5-AF94-F145A30B8610")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IPFObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Hello();
    }

    /// <summary>
    /// Without FNonExtensible, the object's IDispatch may answer to names beyond those listed, but
    /// vtable callers still see only these members, in this order.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("9DCCEE39-1D4B-443F-ACE2-B248BE28E9A8")]
    public interface IPlaybackController
    {
        /// <summary>
        /// Rate is passed as a plain signed 32-bit integer, and nothing on this side bounds it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Play([In] int Rate);

        /// <summary>
        /// Time64 is marshaled as a COM interface pointer, so the seek position is passed as an
        /// object, not as a number.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Seek(
            [In]
            [MarshalAs(UnmanagedType.Interface)] Time64 pSeekTime);

        /// <summary>
        /// Takes the same kind of Time64 argument as Seek but is a separate member with its own
        /// dispatch id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SeekIFrame(
            [In][MarshalAs(UnmanagedType.Interface)] Time64 pSeekTime);

        /// <summary>
        /// Step takes a data stream interface together with a frame count, and nothing here
        /// restricts the sign of that count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Step(
            [In]
            [MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream,
            [In] int Frames);

        /// <summary>
        /// The return attribute marshals the result as an interface pointer, which the runtime
        /// wraps before the caller receives it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Time64 GetCurrentDisplayTime();

        /// <summary>
        /// Each property takes vtable slots for its accessors in order, getter then setter, and
        /// both share the property's dispatch id.
        /// </summary>
        [DispId(6)]
        bool SmoothReverseEnabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Both accessors use the default COM string marshaling, which is BSTR.
        /// </summary>
        [DispId(7)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Only a getter is declared, so the collection cannot be replaced through this interface
        /// and the property takes a single vtable slot.
        /// </summary>
        [DispId(8)]
        IMediaSessions MediaSessions { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(9)]
        int OverlapIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// This interface derives only from IUnknown, so its members can be called solely through the
    /// vtable, never late-bound, and their slot order follows declaration order.
    /// </summary>
    [ComImport]
    [Guid("06C86E68-8A49-4E0A-8BDD-7435DC871AF1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPlaybackControllerInt
    {
        /// <summary>
        /// The id comes back through an out parameter as an unsigned 64-bit value. As with the
        /// other void members, a failing HRESULT is raised as an exception instead of being
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDisplayCursorId(out ulong pID);

        /// <summary>
        /// Marshaling as IUnknown lets the compiler accept any object here; whether the object is
        /// usable as a session is decided on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddMediaSession([In][MarshalAs(UnmanagedType.IUnknown)] object pMediaSession);
    }

    /// <summary>
    /// All three members are getter-only, so callers change filter text through the IRawEventFilter
    /// objects returned by the first two properties, not through this interface.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("517845FD-263F-4084-9016-11BF2DB74A86")]
    public interface IRawEventConfig
    {
        [DispId(1)]
        IRawEventFilter TopicExpression
        {
            // The accessor repeats the property's dispatch id; both filter properties return the
            // same interface type.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        IRawEventFilter MessageContent
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(3)]
        string Properties
        {
            // Properties is returned as a single BSTR string.
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// Filter and Dialect are both read-write BSTR properties, which gives four vtable slots in the
    /// order Filter get, Filter set, Dialect get, Dialect set.
    /// </summary>
    [ComImport]
    [Guid("8A713700-B5D0-4226-9BFC-F1F17F8AE811")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRawEventFilter
    {
        [DispId(1)]
        string Filter
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set;
        }

        [DispId(2)]
        string Dialect { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)][DispId(2)] set; }
    }

    /// <summary>
    /// A vtable-only interface flagged FOleAutomation. ComConversionLoss records that the
    /// type-library import could not express every pointer type exactly, and the ref byte and
    /// IntPtr parameters below are where that shows.
    /// </summary>
    [ComImport]
    [Guid("75B9BC71-DE08-4D2E-91F8-452CC80DDF91")]
    [ComConversionLoss]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IReadableStream
    {
        /// <summary>
        /// Only the address of the referenced byte reaches the server, so callers pass an array
        /// element such as ref buffer[0]. BufferSize must not exceed the bytes remaining in the
        /// array from that element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int Read(
            [In]
            ref byte pBuffer,
            [In] int BufferSize);

        /// <summary>
        /// Returns an int and takes a raw pointer that the marshaler passes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetPayload(
            [Out]
            IntPtr ppBuffer);

        /// <summary>
        /// Skip returns nothing; a failing HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip(
            [In]
            int Size);
    }

    /// <summary>
    /// State is read through GetState and written through SetState as methods, not as a property,
    /// while Name and Enabled are getter-only.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("DCF25B1C-C817-4EAC-8D4E-0E5F37A79136")]
    public interface IRelay
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetState();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetState([In] bool State);

        [DispId(3)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Inheriting IEnumerable lets C# foreach walk the relays; the enumeration itself comes from
    /// the COM member redeclared below.
    /// </summary>
    [ComImport]
    [Guid("0F8F2591-FA31-49D8-9585-7443F435F272")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRelays : IEnumerable
    {
        /// <summary>
        /// Dispatch id -4 is the standard new-enum id, and FRestricted hides the member from
        /// script-level browsing. EnumeratorToEnumVariantMarshaler wraps the server's IEnumVARIANT
        /// in a .NET IEnumerator, and 'new' makes that wrapper what foreach receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Dispatch id 0 makes the indexer the default member. The index is an object sent as a
        /// VARIANT, so the key types it accepts are the ones the server handles.
        /// </summary>
        [DispId(0)]
        IRelay this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Count is getter-only and is a separate COM call from the indexer.
        /// </summary>
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [ComImport]
    [Guid("574BC235-1D86-4DFB-9609-DA79806A9759")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ISearchResult2
    {
        /// <summary>
        /// The getter returns Data as a managed byte array converted from the COM-side array.
        /// </summary>
        [DispId(1)]
        byte[] Data { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// DataSize is fetched by its own call and is not derived from Data.Length on this side.
        /// </summary>
        [DispId(2)]
        int DataSize { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

    }

    /// <summary>
    /// Filter properties, paired Add and Clear methods, Start, Stop and the IsComplete flag make up
    /// one search session interface. Every member is reached by vtable slot in this order as well
    /// as by dispatch id.
    /// </summary>
    [ComImport]
    [Guid("D5D8176C-AFFA-4C91-9AA3-C0B9373FBDAE")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ISearchSession
    {
        /// <summary>
        /// SearchType is getter-only.
        /// </summary>
        [DispId(1)]
        SearchTypeEnum SearchType { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        string StringFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        int TimelineGranularity { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        Time64 StartTimeFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        Time64 EndTimeFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Each Add call passes one value, either an EventTypeEnum or an int track id.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddEventFilter([In] EventTypeEnum EventType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void AddIdentifierFilter([In] int TrackID);

        [DispId(8)]
        bool FirstAndLastOnly { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void ClearEventFilter();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearIdentifierFilter();

        /// <summary>
        /// Optional with DefaultParameterValue(0) lets C# callers write Start() and send 0 as the
        /// timeout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void Start([In, Optional, DefaultParameterValue(0)] int Timeout);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop();

        [DispId(13)]
        bool IsComplete { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// VcaConfigDataFilter is read-write.
        /// </summary>
        [DispId(14)]
        VcaConfigData VcaConfigDataFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// A .NET COM interface does not pick up its base interface's vtable slots, so all fourteen
    /// ISearchSession members are redeclared here with the same dispatch ids and in the same order,
    /// and NumEventLimit is appended as the fifteenth. Inserting or reordering members above it
    /// would shift the slots the server expects.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("55CAEF01-818C-4801-ACC9-79B58CA99A33")]
    public interface ISearchSession2 : ISearchSession
    {
        [DispId(1)]
        SearchTypeEnum SearchType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

        /// <summary>
        /// Spells out the BSTR marshaling that ISearchSession left to the default; both give the
        /// same string form.
        /// </summary>
        [DispId(2)]
        string StringFilter { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        int TimelineGranularity { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>
        /// The time-range filters are read and written as interface pointers, matching Seek in
        /// IPlaybackController.
        /// </summary>
        [DispId(4)]
        Time64 StartTimeFilter
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            [param: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(5)]
        Time64 EndTimeFilter
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In]
            set;
        }

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void AddEventFilter([In] EventTypeEnum EventType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        new void AddIdentifierFilter([In] int TrackID);

        [DispId(8)]
        bool FirstAndLastOnly { [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)][param: In] set; }

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ClearEventFilter();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        new void ClearIdentifierFilter();


        /// <summary>
        /// Start keeps the same default of 0 as the base declaration, so Start() behaves the same
        /// through either interface.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Start([In, Optional, DefaultParameterValue(0)] int Timeout);
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Stop();
        [DispId(13)]
        bool IsComplete { [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)] get; }
        [DispId(14)]
        VcaConfigData VcaConfigDataFilter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            [param: MarshalAs(UnmanagedType.Interface)]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// New in this interface: a read-write int placed after the fourteen redeclared members,
        /// and nothing on this side bounds its value.
        /// </summary>
        [DispId(15)]
        int NumEventLimit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;

            [DispId(15)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
    /// <summary>
    /// Repeats the ISearchSession2 pattern: members one to fifteen are redeclared with 'new' in the
    /// same order, and EventOrdering is appended as dispatch id 16 in the following vtable slot.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("2A3B4DF5-CEC7-47E9-ABAD-38C3D6197DAE")]
    public interface ISearchSession3 : ISearchSession2
    {
        [DispId(1)]
        new SearchTypeEnum SearchType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

        [DispId(2)]
        new string StringFilter { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        new int TimelineGranularity { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(4)]
        new Time64 StartTimeFilter
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            [param: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(5)]
        new Time64 EndTimeFilter
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In]
            set;
        }

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void AddEventFilter([In] EventTypeEnum EventType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        new void AddIdentifierFilter([In] int TrackID);

        [DispId(8)]
        new bool FirstAndLastOnly { [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)][param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        new void ClearEventFilter();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ClearIdentifierFilter();

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Start([In, Optional, DefaultParameterValue(0)] int Timeout);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        new void Stop();

        [DispId(13)]
        new bool IsComplete { [DispId(13)][MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(14)]
        new VcaConfigData VcaConfigDataFilter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(14)]
            get;

            [param: In]
            [DispId(14)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// NumEventLimit is redeclared so that it keeps its slot ahead of EventOrdering.
        /// </summary>
        [DispId(15)]
        new int NumEventLimit { [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][DispId(15)] set; }

        /// <summary>
        /// Both accessors take or return an EventOrderingEnum value, with the same dispatch id on
        /// each.
        /// </summary>
        [DispId(16)]
        EventOrderingEnum EventOrdering
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }
    }
}
