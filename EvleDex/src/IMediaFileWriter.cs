using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("8A1EB9AB-0FC5-5145-8A17-43A18281CDD3")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IMediaFileWriter
    {
        [DispId(1)]
        void AddStream([In, MarshalAs(UnmanagedType.Interface)] IDataStream pStream, [In] MediaTypeEnum MediaType, [In] int TrackID, [MarshalAs(UnmanagedType.BStr), In] string TrackName, [MarshalAs(UnmanagedType.BStr), In] string SourceURL, [In] int SourceID);

        [DispId(2)]
        void StartRecording([MarshalAs(UnmanagedType.BStr), In] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string FileComment);

        [DispId(3)]
        void StopRecording();

        [DispId(4)]
        MediaFileFormatEnum FileFormat { get; set; }

        [DispId(5)]
        int FileSizeLimitKB { get; set; }

        [DispId(6)]
        Time64 RecordingStartTime { get; set; }

        [DispId(7)]
        Time64 RecordingEndTime { get; set; }

        [DispId(8)]
        int MaximumNumberOfFiles { get; set; }

        [DispId(9)]
        void SetPassword([In, MarshalAs(UnmanagedType.BStr)] string Password);
    }
}
