using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("7784CF7F-FF69-527F-A916-ACEBF59CBD75")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IMediaDatabase
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISearchSession CreateSearchSession([In] SearchTypeEnum SearchType);

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMediaSession GetMediaSession([In] int TrackID, [In, MarshalAs(UnmanagedType.Interface)] IPlaybackController pController);

        [DispId(3)]
        int EraseTrack([In] int TrackID, [In, MarshalAs(UnmanagedType.Interface)] Time64 pStartTime, [In, MarshalAs(UnmanagedType.Interface)] Time64 pEndTime, [In] int Occurrence);

        [DispId(4)]
        int ProtectTrack([In] int TrackID, [MarshalAs(UnmanagedType.Interface), In] Time64 StartTime, [MarshalAs(UnmanagedType.Interface), In] Time64 pEndTime, [In] int Occurrence);

        [DispId(5)]
        int UnprotectTrack([In] int TrackID, [MarshalAs(UnmanagedType.Interface), In] Time64 pStartTime, [MarshalAs(UnmanagedType.Interface), In] Time64 pEndTime, [In] int Occurrence);

        [DispId(6)]
        MediaDatabaseCapabilitiesEnum Capabilities { get; }

        [DispId(7)]
        int PerformAuthentication([MarshalAs(UnmanagedType.Interface), In] Time64 pStartTime, [MarshalAs(UnmanagedType.Interface), In] Time64 pEndTime);

        [DispId(8)]
        void CancelOperation([In] int TransactionID);
    }
}
