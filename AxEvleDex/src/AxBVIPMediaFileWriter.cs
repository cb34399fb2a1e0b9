/*
 * Wraps an ActiveX media file writer in AxHost. Properties and methods forward to
 * EvleDex.IMediaFileWriter, and COM events come back as .NET events. After AxHost creates the COM
 * object, AttachInterfaces stores the interface in ocx, and CreateSink advises a connection point
 * with an AxBVIPMediaFileWriterEventMulticaster. That sink turns each COM callback into an
 * event-args object and calls the matching internal RaiseOn method here, which fires
 * RecordingStopped, Progress or NewFileCreated with this control as sender. DetachSink disconnects
 * the cookie, and every forwarding member throws InvalidActiveXStateException while ocx is null.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    /// <summary>
    /// DefaultEvent makes RecordingStopped the event the designer wires up when the control is
    /// double-clicked.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{eaf73c5b-4c23-443f-bdfb-0a59161c06f4}")]
    [DefaultEvent("RecordingStopped")]
    public class AxBVIPMediaFileWriter : AxHost
    {
        private EvleDex.IMediaFileWriter ocx;
        /// <summary>
        /// Holds the sink built in CreateSink; it forwards COM callbacks to this control's RaiseOn
        /// methods.
        /// </summary>
        private AxBVIPMediaFileWriterEventMulticaster eventMulticaster;
        /// <summary>
        /// Returned when the sink is advised on the connection point. DetachSink needs it to
        /// disconnect, and it stays null if CreateSink failed.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        public AxBVIPMediaFileWriter() : base("eaf73c5b-4c23-443f-bdfb-0a59161c06f4")
        {
        }

        /// <summary>
        /// FileFormat, FileSizeLimitKB and MaximumNumberOfFiles are read-write and stay in the
        /// property grid. Hidden keeps their values out of designer-generated code, so they have to
        /// be set from code once the COM object exists.
        /// </summary>
        [DispId(0x4), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.MediaFileFormatEnum FileFormat
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(FileFormat), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FileFormat;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(FileFormat), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.FileFormat = value;
            }
        }

        /// <summary>
        /// The value is handed to the COM object unconverted and without a range check, so zero or
        /// negative numbers reach it as is.
        /// </summary>
        [DispId(0x5), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FileSizeLimitKB
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(FileSizeLimitKB), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FileSizeLimitKB;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(FileSizeLimitKB), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.FileSizeLimitKB = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides these Time64 values from the property grid, and Hidden keeps them
        /// out of generated code.
        /// </summary>
        [Browsable(false), DispId(0x6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.Time64 RecordingStartTime
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(RecordingStartTime), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.RecordingStartTime;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(RecordingStartTime), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.RecordingStartTime = value;
            }
        }

        [Browsable(false), DispId(0x7), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.Time64 RecordingEndTime
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(RecordingEndTime), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.RecordingEndTime;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(RecordingEndTime), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.RecordingEndTime = value;
            }
        }

        [DispId(0x8), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MaximumNumberOfFiles
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(MaximumNumberOfFiles), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MaximumNumberOfFiles;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(MaximumNumberOfFiles), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MaximumNumberOfFiles = value;
            }
        }

        /// <summary>
        /// The three events are raised only through the RaiseOn methods below, which the
        /// multicaster calls, so none of them fires unless CreateSink connected the sink.
        /// </summary>
        public event _IMediaFileWriterEvents_RecordingStoppedEventHandler RecordingStopped;

        public event _IMediaFileWriterEvents_ProgressEventHandler Progress;

        public event _IMediaFileWriterEvents_NewFileCreatedEventHandler NewFileCreated;

        /// <summary>
        /// All arguments pass through unchanged, and the order of this call relative to
        /// StartRecording is not checked here.
        /// </summary>
        public virtual void AddStream(EvleDex.IDataStream pStream, EvleDex.MediaTypeEnum mediaType, int trackID, string trackName, string sourceURL, int sourceID)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(AddStream), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddStream(pStream, mediaType, trackID, trackName, sourceURL, sourceID);
        }

        public virtual void StartRecording(string filename, string fileComment)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(StartRecording), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.StartRecording(filename, fileComment);
        }

        public virtual void StopRecording()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(StopRecording), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.StopRecording();
        }

        public virtual void SetPassword(string password)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(SetPassword), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetPassword(password);
        }

        /// <summary>
        /// AxHost calls this to hook up events. The multicaster is built first because the
        /// ConnectionPointCookie constructor advises it on ocx's connection point for
        /// _IMediaFileWriterEvents. If ocx is null or advising fails, the exception is swallowed
        /// and cookie stays null, so no events are raised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxBVIPMediaFileWriterEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IMediaFileWriterEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Any exception from Disconnect is swallowed so control teardown continues, including the
        /// NullReferenceException thrown when CreateSink never produced a cookie.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// If the COM object does not implement IMediaFileWriter, the cast fails silently and ocx
        /// stays null. Every member then throws InvalidActiveXStateException, and CreateSink has no
        /// source to connect to.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IMediaFileWriter)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each RaiseOn method invokes its event only when at least one handler is attached. It
        /// passes along the sender the multicaster supplies, which is this control.
        /// </summary>
        internal void RaiseOnRecordingStopped(object sender, _IMediaFileWriterEvents_RecordingStoppedEvent e)
        {
            if (RecordingStopped != null)
            {
                RecordingStopped(sender, e);
            }
        }

        internal void RaiseOnProgress(object sender, _IMediaFileWriterEvents_ProgressEvent e)
        {
            if (Progress != null)
            {
                Progress(sender, e);
            }
        }

        internal void RaiseOnNewFileCreated(object sender, _IMediaFileWriterEvents_NewFileCreatedEvent e)
        {
            if (NewFileCreated != null)
            {
                NewFileCreated(sender, e);
            }
        }
    }
}
