/*
 * Acts as the COM event sink for AxBVIPMediaFileWriter. Each _IMediaFileWriterEvents callback is
 * wrapped in its event-args object and handed to the parent's RaiseOn method with the parent as
 * sender, so handlers see the .NET control.
 */
using System.Runtime.InteropServices;

namespace AxEvleDex
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from getting a generated class interface, so the object is
    /// reached only through the event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxBVIPMediaFileWriterEventMulticaster : EvleDex._IMediaFileWriterEvents
    {
        private AxBVIPMediaFileWriter parent;

        public AxBVIPMediaFileWriterEventMulticaster(AxBVIPMediaFileWriter parent)
        {
            this.parent = parent;
        }

        public virtual void RecordingStopped(EvleDex.RecordingStoppedEnum reason)
        {
            _IMediaFileWriterEvents_RecordingStoppedEvent e = new _IMediaFileWriterEvents_RecordingStoppedEvent(reason);
            parent.RaiseOnRecordingStopped(parent, e);
        }

        public virtual void Progress(int totalEstSec, int elapsedSec, int kBytesWritten, EvleDex.Time64 pCurrentRecTime, int errorCount)
        {
            _IMediaFileWriterEvents_ProgressEvent e = new _IMediaFileWriterEvents_ProgressEvent(totalEstSec, elapsedSec, kBytesWritten, pCurrentRecTime, errorCount);
            parent.RaiseOnProgress(parent, e);
        }

        public virtual void NewFileCreated(string filename)
        {
            _IMediaFileWriterEvents_NewFileCreatedEvent e = new _IMediaFileWriterEvents_NewFileCreatedEvent(filename);
            parent.RaiseOnNewFileCreated(parent, e);
        }
    }
}
