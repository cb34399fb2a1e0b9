/*
 * Wraps a creatable COM media database. GetMediaSession and CreateSearchSession hand out further
 * COM objects. Erase, protect and unprotect each take a track id, two Time64 bounds and an
 * occurrence, and return an int. Progress and Info events arrive through the source interface that
 * the runtime wires when handlers are added.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9DEFA2DB-5721-4804-8D5A-5F0C3E04969C"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("EvleDex._IMediaDatabaseEvents\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class BVIPMediaDatabaseClass : IMediaDatabase, BVIPMediaDatabase, _IMediaDatabaseEvents_Event
    {
        /// <summary>
        /// The controller goes in as an interface pointer, and the result comes back wrapped as an
        /// IMediaSession.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMediaSession GetMediaSession([In] int TrackID, [In, MarshalAs(UnmanagedType.Interface)] IPlaybackController pController);
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ISearchSession CreateSearchSession([In] SearchTypeEnum SearchType);
        /// <summary>
        /// The Time64 bounds are passed as interface pointers, so callers supply Time64 objects
        /// rather than plain numbers. The three track operations share this parameter shape and
        /// differ only in DispId.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int EraseTrack([In] int TrackID, [In, MarshalAs(UnmanagedType.Interface)] Time64 pStartTime, [In, MarshalAs(UnmanagedType.Interface)] Time64 pEndTime, [In] int Occurrence);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ProtectTrack([In] int TrackID, [MarshalAs(UnmanagedType.Interface), In] Time64 StartTime, [MarshalAs(UnmanagedType.Interface), In] Time64 pEndTime, [In] int Occurrence);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int UnprotectTrack([In] int TrackID, [MarshalAs(UnmanagedType.Interface), In] Time64 pStartTime, [MarshalAs(UnmanagedType.Interface), In] Time64 pEndTime, [In] int Occurrence);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void CancelOperation([In] int TransactionID);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PerformAuthentication([MarshalAs(UnmanagedType.Interface), In] Time64 pStartTime, [MarshalAs(UnmanagedType.Interface), In] Time64 pEndTime);

        /// <summary>
        /// Adding a handler to either event connects a sink to the _IMediaDatabaseEvents source
        /// named in the class attributes.
        /// </summary>
        public virtual extern event _IMediaDatabaseEvents_ProgressEventHandler Progress;
        public virtual extern event _IMediaDatabaseEvents_InfoEventHandler Info;

        /// <summary>
        /// This property is read-only; each read goes back to the COM object and returns the
        /// capability enum value.
        /// </summary>
        [DispId(6)]
        public virtual extern MediaDatabaseCapabilitiesEnum Capabilities { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
