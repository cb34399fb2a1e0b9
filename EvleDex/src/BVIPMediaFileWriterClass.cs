/*
 * Wraps a creatable COM recorder that takes data streams through AddStream and writes them to
 * files. Recording starts with a file name and comment and stops on request. The properties for
 * format, size limit, start and end time, and maximum file count can each be read and written.
 * RecordingStopped, Progress and NewFileCreated events reach managed handlers through the source
 * interface wired by the runtime.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("EAF73C5B-4C23-443F-BDFB-0A59161C06F4"), ClassInterface(ClassInterfaceType.None), ComImport, ComSourceInterfaces("EvleDex._IMediaFileWriterEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BVIPMediaFileWriterClass : IMediaFileWriter, BVIPMediaFileWriter, _IMediaFileWriterEvents_Event
    {
        /// <summary>
        /// The stream goes in as an interface pointer, and the two strings as BSTRs. SourceID is a
        /// signed int here.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddStream([In, MarshalAs(UnmanagedType.Interface)] IDataStream pStream, [In] MediaTypeEnum MediaType, [In] int TrackID, [MarshalAs(UnmanagedType.BStr), In] string TrackName, [MarshalAs(UnmanagedType.BStr), In] string SourceURL, [In] int SourceID);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopRecording();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartRecording([MarshalAs(UnmanagedType.BStr), In] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string FileComment);
        /// <summary>
        /// The password is marshaled as a BSTR like the other strings.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPassword([In, MarshalAs(UnmanagedType.BStr)] string Password);

        public virtual extern event _IMediaFileWriterEvents_RecordingStoppedEventHandler RecordingStopped;
        public virtual extern event _IMediaFileWriterEvents_ProgressEventHandler Progress;
        public virtual extern event _IMediaFileWriterEvents_NewFileCreatedEventHandler NewFileCreated;

        /// <summary>
        /// Getter and setter are forwarded separately, so every read asks the COM object again
        /// rather than returning a cached value.
        /// </summary>
        [DispId(4)]
        public virtual extern MediaFileFormatEnum FileFormat { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        public virtual extern int FileSizeLimitKB { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The Time64 properties exchange Time64 objects in both directions.
        /// </summary>
        [DispId(6)]
        public virtual extern Time64 RecordingStartTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(7)]
        public virtual extern Time64 RecordingEndTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(8)]
        public virtual extern int MaximumNumberOfFiles { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
