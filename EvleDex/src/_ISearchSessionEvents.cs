/*
 * Declares the callbacks a search session makes to its sink: one reports progress and five each
 * hand over a result of a different kind. Every callback also passes the session that raised it,
 * so one sink can tell several sessions apart. The _Event interface and its delegates mirror these
 * signatures for managed handlers.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Dispatch event interface; the GUID names the connection point and each DispId the event.
    /// </summary>
    [Guid("87E551D6-DD11-499B-B7F4-B38DA22B2FDE")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISearchSessionEvents {

        /// <summary>
        /// The progress number is passed on unchanged; this interface sets no range on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Progress(int progress, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);

        /// <summary>
        /// The result callbacks share one shape (type, result, session) and differ only in the
        /// result's interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void ResultAvailable(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] ISearchResult pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void TimelineAvailable(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] ITimeline pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void TrackAvailable(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] ITrack pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void VcaConfigResultAvailable(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] BVIPVcaConfigSearchResult pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);

        /// <summary>
        /// A new callback needs its own DispId here and a matching delegate and event in the _Event
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void DataSizeResultAvailable(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] DataSizeResult pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);
    }
}
