// Stand-in for the video SDK's media file writer (EvleDex.BVIPMediaFileWriterClass), compiled into
// Interop.EvleDex on Linux in place of the ComImport declaration, which Mono can't create (no COM).
// Why: the SDK's native file writer is not in the tree. The streams of the SDK stand-in carry no
// media data, so a recording is a file that holds none: StartRecording creates the file (and
// reports it through NewFileCreated), StopRecording closes it (RecordingStopped).
using System;
using System.Collections.Generic;
using System.IO;

namespace EvleDex
{
    public class BVIPMediaFileWriterClass : BVIPMediaFileWriter
    {
        private readonly List<IDataStream> streams = new List<IDataStream>();
        private FileStream file;

        public event _IMediaFileWriterEvents_RecordingStoppedEventHandler RecordingStopped;
        public event _IMediaFileWriterEvents_ProgressEventHandler Progress;
        public event _IMediaFileWriterEvents_NewFileCreatedEventHandler NewFileCreated;

        public MediaFileFormatEnum FileFormat { get; set; }

        public void AddStream(IDataStream pStream, MediaTypeEnum MediaType, int TrackID, string TrackName, string SourceURL, int SourceID)
        {
            if (!(pStream is DataStreamStandIn))
                throw new ArgumentException("The source is not a stream of the video SDK.", nameof(pStream));
            streams.Add(pStream);
        }

        public void StartRecording(string Filename, string FileComment)
        {
            if (file != null || streams.Count == 0)
                throw new InvalidOperationException(file != null ? "The writer is recording already." : "The writer has no stream to record.");
            file = File.Create(Filename);
            StandIn.Later(() => NewFileCreated?.Invoke(Filename));
        }

        public void StopRecording()
        {
            if (file == null)
                return;
            file.Dispose();
            file = null;
            StandIn.Later(() => RecordingStopped?.Invoke(RecordingStoppedEnum.rseClientStoppedRecording));
        }

        int IMediaFileWriter.FileSizeLimitKB { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        Time64 IMediaFileWriter.RecordingStartTime { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        Time64 IMediaFileWriter.RecordingEndTime { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        int IMediaFileWriter.MaximumNumberOfFiles { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        void IMediaFileWriter.SetPassword(string Password) => throw StandIn.Absent();
    }
}
