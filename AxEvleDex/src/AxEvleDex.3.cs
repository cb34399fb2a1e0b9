/*
 * Wraps three ActiveX components, a device connector, a media file writer and an object tracker,
 * as Windows Forms controls. Each wrapper holds the control's typed COM interface in ocx, which
 * AttachInterfaces fills once the host has created the object. Every property and method forwards
 * to ocx and throws InvalidActiveXStateException while ocx is still null. Events flow the other
 * way. A multicaster sink, registered through a ConnectionPointCookie in CreateSink, receives each
 * COM callback and copies its arguments into a small event-data object. It then calls the
 * wrapper's internal raise method, which fires the public .NET event with the wrapper as sender.
 */
using AxHost = System.Windows.Forms.AxHost;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace AxEvleDex
{
	/// <summary>
	/// AxHost creates the COM object from this CLSID, and the same GUID is passed to the base
	/// constructor below, so the two must stay identical.
	/// </summary>
	[AxHost.ClsidAttribute("{09b15c08-1523-4ef2-a599-0d589d0c3114}")]
	[DesignTimeVisible(true), DefaultEvent("ConnectResult")]
	public class AxDeviceConnector : AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds, and every public member checks it before
		/// touching the control.
		/// </summary>
		private EvleDex.IDeviceConnector ocx = null;

		/// <summary>
		/// Created together in CreateSink; the cookie is the handle that DetachSink uses to
		/// unregister the sink.
		/// </summary>
		private AxDeviceConnectorEventMulticaster eventMulticaster = null;
		private ConnectionPointCookie cookie                      = null;

		public AxDeviceConnector() : base("09b15c08-1523-4ef2-a599-0d589d0c3114")
		{
		}

		/// <summary>
		/// DispId matches the control's dispatch ID for this property. Hidden keeps the designer
		/// from writing the value into form code, so it can only be set at run time after the
		/// control exists.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4) ]
		public virtual int DefaultTimeout
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("DefaultTimeout", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DefaultTimeout;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("DefaultTimeout", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DefaultTimeout = value;
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(5) ]
		public virtual bool EnablePing
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("EnablePing", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.EnablePing;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("EnablePing", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.EnablePing = value;
			}
		}

		/// <summary>
		/// Fired only through RaiseOnConnectResult, which the multicaster calls when the COM
		/// control reports a connection outcome.
		/// </summary>
		public event _IDeviceConnectorEvents_ConnectResultEventHandler ConnectResult;

		/// <summary>
		/// Returns the device proxy directly from the COM call. ConnectAsync, by contrast, returns
		/// nothing, and its outcome arrives only through the ConnectResult event.
		/// </summary>
		public virtual EvleDex.IDeviceProxy Connect(String uRL,   String progID)
		{
			if( ocx == null )
				throw new AxHost.InvalidActiveXStateException("Connect", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.Connect(uRL,  progID);
		}

		/// <summary>
		/// Returns as soon as the COM call returns. The result, a ConnectResultEnum value, the URL
		/// and a proxy, comes back later in a _IDeviceConnectorEvents_ConnectResultEvent.
		/// </summary>
		public virtual void ConnectAsync(String uRL,   String progID)
		{
			if( ocx == null )
				throw new AxHost.InvalidActiveXStateException("ConnectAsync", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.ConnectAsync(uRL,  progID);
		}

		/// <summary>
		/// Only the URL is passed, so the COM control alone decides which pending attempt this
		/// matches.
		/// </summary>
		public virtual void CancelConnect(String uRL)
		{
			if( ocx == null )
				throw new AxHost.InvalidActiveXStateException("CancelConnect", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.CancelConnect(uRL);
		}

		protected override void CreateSink()
		{
			// Create the sink and connect to it.
			try
			{
				// The sink keeps a reference to this wrapper so that its callbacks can reach
				// RaiseOnConnectResult.
				eventMulticaster = new AxDeviceConnectorEventMulticaster(this);
				// Relies on ocx having been set by AttachInterfaces. If registration fails, the
				// catch discards the exception and the control still loads, but it raises no
				// events.
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IDeviceConnectorEvents));
			}
			catch( System.Exception ) { }
		}

		protected override void DetachSink()
		{
			// Disconnect from the sink.
			try
			{
				// When CreateSink did not produce a cookie, this throws, and the catch absorbs it,
				// so detaching never propagates an exception.
				cookie.Disconnect();
			}
			catch( System.Exception ) { }
		}

		protected override void AttachInterfaces()
		{
			// Get the interfaces you need.
			try
			{
				// If the object does not implement IDeviceConnector, the cast throws and the
				// exception is discarded. ocx then stays null, and each member throws
				// InvalidActiveXStateException instead.
				ocx = (EvleDex.IDeviceConnector) GetOcx();
			}
			catch( System.Exception ) { }
		}

		/// <summary>
		/// Called by the multicaster. With no subscribers, the null check turns the callback into a
		/// no-op.
		/// </summary>
		internal void RaiseOnConnectResult(object sender, _IDeviceConnectorEvents_ConnectResultEvent e)
		{
			if( ConnectResult != null )
				ConnectResult(sender, e);
		}

	}

	/// <summary>
	/// Holds one ConnectResult callback's arguments in public fields, copied unchanged from the COM
	/// call.
	/// </summary>
	public class _IDeviceConnectorEvents_ConnectResultEvent
	{
		public EvleDex.ConnectResultEnum connectResult;

		public String uRL;

		public EvleDex.IDeviceProxy pDeviceProxy;

		public _IDeviceConnectorEvents_ConnectResultEvent(
			    EvleDex.ConnectResultEnum connectResult, 
			String uRL, 
			EvleDex.IDeviceProxy pDeviceProxy)
		{
			this.connectResult = connectResult;
			this.uRL = uRL;
			this.pDeviceProxy = pDeviceProxy;
		}
	}
	/// <summary>
	/// With ClassInterfaceType.None, COM can reach this object only through the event interface it
	/// implements, and that interface is the one the connection point advises.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxDeviceConnectorEventMulticaster : EvleDex._IDeviceConnectorEvents
	{
		AxDeviceConnector parent;

		public AxDeviceConnectorEventMulticaster(AxDeviceConnector parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Entered from COM through the connection point. The sender passed on is the wrapper
		/// control, not this sink, so handlers see the control they subscribed to.
		/// </summary>
		public virtual void ConnectResult(
			    EvleDex.ConnectResultEnum connectResult, 
			String uRL, 
			EvleDex.IDeviceProxy pDeviceProxy)
		{
			_IDeviceConnectorEvents_ConnectResultEvent e = new _IDeviceConnectorEvents_ConnectResultEvent(connectResult, uRL, pDeviceProxy);
			parent.RaiseOnConnectResult(parent, e);
		}

	}
	/// <summary>
	/// Same wrapper pattern for the media file writer. RecordingStopped is the event the designer
	/// opens by default.
	/// </summary>
	[AxHost.ClsidAttribute("{54c406ee-1f2f-4908-9fb6-ad4d4cfd32c7}")]
	[DesignTimeVisible(true), DefaultEvent("RecordingStopped")]
	public class AxMediaFileWriter : AxHost
	{
		private EvleDex.IMediaFileWriter ocx = null;

		private AxMediaFileWriterEventMulticaster eventMulticaster = null;
		private ConnectionPointCookie cookie                      = null;

		public AxMediaFileWriter() : base("54c406ee-1f2f-4908-9fb6-ad4d4cfd32c7")
		{
		}

		/// <summary>
		/// Forwarded as a MediaFileFormatEnum value with no checking on the .NET side.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4) ]
		public virtual EvleDex.MediaFileFormatEnum FileFormat
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("FileFormat", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.FileFormat;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("FileFormat", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.FileFormat = value;
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(5) ]
		public virtual int FileSizeLimitKB
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("FileSizeLimitKB", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.FileSizeLimitKB;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("FileSizeLimitKB", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.FileSizeLimitKB = value;
			}
		}

		/// <summary>
		/// Browsable(false) also hides these Time64 values from the property grid, although code
		/// can still read and write them.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(6) ]
		public virtual EvleDex.Time64 RecordingStartTime
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("RecordingStartTime", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.RecordingStartTime;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("RecordingStartTime", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.RecordingStartTime = value;
			}
		}

		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(7) ]
		public virtual EvleDex.Time64 RecordingEndTime
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("RecordingEndTime", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.RecordingEndTime;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("RecordingEndTime", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.RecordingEndTime = value;
			}
		}

		/// <summary>
		/// Passed through unchanged; any limit it implies is enforced by the COM control, not here.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(8) ]
		public virtual int MaximumNumberOfFiles
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("MaximumNumberOfFiles", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.MaximumNumberOfFiles;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("MaximumNumberOfFiles", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.MaximumNumberOfFiles = value;
			}
		}

		/// <summary>
		/// Each of these three events is fed by the matching method of
		/// AxMediaFileWriterEventMulticaster.
		/// </summary>
		public event _IMediaFileWriterEvents_RecordingStoppedEventHandler RecordingStopped;

		public event _IMediaFileWriterEvents_ProgressEventHandler Progress;

		public event _IMediaFileWriterEvents_NewFileCreatedEventHandler NewFileCreated;

		/// <summary>
		/// All six arguments go to the COM control unchanged; no track ID, name or URL is validated
		/// here.
		/// </summary>
		public virtual void AddStream(EvleDex.IDataStream pStream, EvleDex.MediaTypeEnum mediaType,   int trackID,   String trackName,   String sourceURL,   int sourceID)
		{
			if( ocx == null )
				throw new AxHost.InvalidActiveXStateException("AddStream", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.AddStream(pStream, mediaType,  trackID,  trackName,  sourceURL,  sourceID);
		}

		/// <summary>
		/// Both strings are forwarded as given. How the recording ends is reported later through
		/// RecordingStopped as a RecordingStoppedEnum reason.
		/// </summary>
		public virtual void StartRecording(string filename,   string fileComment)
		{
			if( ocx == null )
				throw new AxHost.InvalidActiveXStateException("StartRecording", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.StartRecording(filename,  fileComment);
		}

		public virtual void StopRecording()
		{
			if( ocx == null )
				throw new AxHost.InvalidActiveXStateException("StopRecording", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.StopRecording();
		}

		/// <summary>
		/// The password goes straight to the COM control, and the wrapper keeps no copy of it.
		/// </summary>
		public virtual void SetPassword(String password)
		{
			if( ocx == null )
				throw new AxHost.InvalidActiveXStateException("SetPassword", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.SetPassword(password);
		}

		protected override void CreateSink()
		{
			// Create the sink and connect to it.
			try
			{
				eventMulticaster = new AxMediaFileWriterEventMulticaster(this);
				// A single cookie on _IMediaFileWriterEvents carries all three events; if it
				// fails, none of them fire.
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IMediaFileWriterEvents));
			}
			catch( System.Exception ) { }
		}

		protected override void DetachSink()
		{
			// Disconnect from the sink.
			try
			{
				cookie.Disconnect();
			}
			catch( System.Exception ) { }
		}

		protected override void AttachInterfaces()
		{
			// Get the interfaces you need.
			try
			{
				// A failed cast leaves ocx null, just as in the device connector.
				ocx = (EvleDex.IMediaFileWriter) GetOcx();
			}
			catch( System.Exception ) { }
		}

		/// <summary>
		/// These three raise methods share the same shape: each checks for subscribers, then
		/// invokes the event with the sender and data it was handed.
		/// </summary>
		internal void RaiseOnRecordingStopped(object sender, _IMediaFileWriterEvents_RecordingStoppedEvent e)
		{
			if( RecordingStopped != null )
				RecordingStopped(sender, e);
		}

		internal void RaiseOnProgress(object sender, _IMediaFileWriterEvents_ProgressEvent e)
		{
			if( Progress != null )
				Progress(sender, e);
		}

		internal void RaiseOnNewFileCreated(object sender, _IMediaFileWriterEvents_NewFileCreatedEvent e)
		{
			if( NewFileCreated != null )
				NewFileCreated(sender, e);
		}

	}

	public class _IMediaFileWriterEvents_RecordingStoppedEvent
	{
		public EvleDex.RecordingStoppedEnum reason;

		public _IMediaFileWriterEvents_RecordingStoppedEvent(
			    EvleDex.RecordingStoppedEnum reason)
		{
			this.reason = reason;
		}
	}

	/// <summary>
	/// Carries the five Progress arguments exactly as COM supplies them, with no unit conversion or
	/// range checking.
	/// </summary>
	public class _IMediaFileWriterEvents_ProgressEvent
	{
		public int totalEstSec;

		public int elapsedSec;

		public int kBytesWritten;

		public EvleDex.Time64 pCurrentRecTime;

		public int errorCount;

		public _IMediaFileWriterEvents_ProgressEvent(
			    int totalEstSec, 
			    int elapsedSec, 
			    int kBytesWritten, 
			    EvleDex.Time64 pCurrentRecTime, 
			    int errorCount)
		{
			this.totalEstSec = totalEstSec;
			this.elapsedSec = elapsedSec;
			this.kBytesWritten = kBytesWritten;
			this.pCurrentRecTime = pCurrentRecTime;
			this.errorCount = errorCount;
		}
	}

	public class _IMediaFileWriterEvents_NewFileCreatedEvent
	{
		public String filename;

		public _IMediaFileWriterEvents_NewFileCreatedEvent(
			String filename)
		{
			this.filename = filename;
		}
	}
	[ClassInterface(ClassInterfaceType.None)]
	public class AxMediaFileWriterEventMulticaster : EvleDex._IMediaFileWriterEvents
	{
		AxMediaFileWriter parent;

		public AxMediaFileWriterEventMulticaster(AxMediaFileWriter parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Each callback builds its event-data object and raises it on the parent, passing the
		/// parent as sender.
		/// </summary>
		public virtual void RecordingStopped(
			    EvleDex.RecordingStoppedEnum reason)
		{
			_IMediaFileWriterEvents_RecordingStoppedEvent e = new _IMediaFileWriterEvents_RecordingStoppedEvent(reason);
			parent.RaiseOnRecordingStopped(parent, e);
		}

		/// <summary>
		/// The time value is stored as received alongside the four integer counters.
		/// </summary>
		public virtual void Progress(
			    int totalEstSec, 
			    int elapsedSec, 
			    int kBytesWritten, 
			    EvleDex.Time64 pCurrentRecTime, 
			    int errorCount)
		{
			_IMediaFileWriterEvents_ProgressEvent e = new _IMediaFileWriterEvents_ProgressEvent(totalEstSec, elapsedSec, kBytesWritten, pCurrentRecTime, errorCount);
			parent.RaiseOnProgress(parent, e);
		}

		public virtual void NewFileCreated(
			String filename)
		{
			_IMediaFileWriterEvents_NewFileCreatedEvent e = new _IMediaFileWriterEvents_NewFileCreatedEvent(filename);
			parent.RaiseOnNewFileCreated(parent, e);
		}

	}
	/// <summary>
	/// Wraps the object tracker. It has no methods, only four properties and four events.
	/// </summary>
	[AxHost.ClsidAttribute("{890eaf45-93c9-4fb5-ae0d-3895c497c6ce}")]
	[DesignTimeVisible(true), DefaultEvent("ObjectTracked")]
	public class AxObjectTracker : AxHost
	{
		private EvleDex.IObjectTracker ocx = null;

		private AxObjectTrackerEventMulticaster eventMulticaster = null;
		private ConnectionPointCookie cookie                      = null;

		public AxObjectTracker() : base("890eaf45-93c9-4fb5-ae0d-3895c497c6ce")
		{
		}

		/// <summary>
		/// Browsable(false) keeps the IObject reference out of the property grid, while code can
		/// still assign it.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1) ]
		public virtual EvleDex.IObject TrackedObject
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("TrackedObject", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.TrackedObject;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("TrackedObject", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.TrackedObject = value;
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2) ]
		public virtual bool SignalingMode
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("SignalingMode", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.SignalingMode;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("SignalingMode", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.SignalingMode = value;
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(3) ]
		public virtual EvleDex.ObjectTrackerModeEnum TrackMode
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("TrackMode", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.TrackMode;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("TrackMode", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.TrackMode = value;
			}
		}

		/// <summary>
		/// There is no setter, so the wrapper offers read-only access to this flag.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4) ]
		public virtual bool IsSupported
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("IsSupported", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.IsSupported;
			}
		}

		/// <summary>
		/// Each of these four events is fed by the same-named method of
		/// AxObjectTrackerEventMulticaster.
		/// </summary>
		public event _IObjectTrackerEvents_ObjectTrackedEventHandler ObjectTracked;

		public event _IObjectTrackerEvents_ObjectUntrackedEventHandler ObjectUntracked;

		public event _IObjectTrackerEvents_ObjectLostEventHandler ObjectLost;

		public event _IObjectTrackerEvents_TrackModeChangedEventHandler TrackModeChanged;

		protected override void CreateSink()
		{
			// Create the sink and connect to it.
			try
			{
				eventMulticaster = new AxObjectTrackerEventMulticaster(this);
				// Registers against _IObjectTrackerEvents; a failure is swallowed and leaves all
				// four events silent.
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IObjectTrackerEvents));
			}
			catch( System.Exception ) { }
		}

		protected override void DetachSink()
		{
			// Disconnect from the sink.
			try
			{
				cookie.Disconnect();
			}
			catch( System.Exception ) { }
		}

		protected override void AttachInterfaces()
		{
			// Get the interfaces you need.
			try
			{
				// If this cast fails, ocx stays null and every property throws.
				ocx = (EvleDex.IObjectTracker) GetOcx();
			}
			catch( System.Exception ) { }
		}

		internal void RaiseOnObjectTracked(object sender, _IObjectTrackerEvents_ObjectTrackedEvent e)
		{
			if( ObjectTracked != null )
				ObjectTracked(sender, e);
		}

		internal void RaiseOnObjectUntracked(object sender, _IObjectTrackerEvents_ObjectUntrackedEvent e)
		{
			if( ObjectUntracked != null )
				ObjectUntracked(sender, e);
		}

		internal void RaiseOnObjectLost(object sender, _IObjectTrackerEvents_ObjectLostEvent e)
		{
			if( ObjectLost != null )
				ObjectLost(sender, e);
		}

		internal void RaiseOnTrackModeChanged(object sender, _IObjectTrackerEvents_TrackModeChangedEvent e)
		{
			if( TrackModeChanged != null )
				TrackModeChanged(sender, e);
		}

	}

	/// <summary>
	/// The three object event classes share one shape: each holds only the IObject that the
	/// callback reported.
	/// </summary>
	public class _IObjectTrackerEvents_ObjectTrackedEvent
	{
		public EvleDex.IObject pObject;

		public _IObjectTrackerEvents_ObjectTrackedEvent(
			    EvleDex.IObject pObject)
		{
			this.pObject = pObject;
		}
	}

	public class _IObjectTrackerEvents_ObjectUntrackedEvent
	{
		public EvleDex.IObject pObject;

		public _IObjectTrackerEvents_ObjectUntrackedEvent(
			    EvleDex.IObject pObject)
		{
			this.pObject = pObject;
		}
	}

	public class _IObjectTrackerEvents_ObjectLostEvent
	{
		public EvleDex.IObject pObject;

		public _IObjectTrackerEvents_ObjectLostEvent(
			    EvleDex.IObject pObject)
		{
			this.pObject = pObject;
		}
	}

	/// <summary>
	/// Carries the new ObjectTrackerModeEnum value reported by the control, which may differ from
	/// what was last written to TrackMode.
	/// </summary>
	public class _IObjectTrackerEvents_TrackModeChangedEvent
	{
		public EvleDex.ObjectTrackerModeEnum mode;

		public _IObjectTrackerEvents_TrackModeChangedEvent(
			    EvleDex.ObjectTrackerModeEnum mode)
		{
			this.mode = mode;
		}
	}
	[ClassInterface(ClassInterfaceType.None)]
	public class AxObjectTrackerEventMulticaster : EvleDex._IObjectTrackerEvents
	{
		AxObjectTracker parent;

		public AxObjectTrackerEventMulticaster(AxObjectTracker parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Every callback in this sink wraps its arguments and passes the wrapper control as
		/// sender.
		/// </summary>
		public virtual void ObjectTracked(
			    EvleDex.IObject pObject)
		{
			_IObjectTrackerEvents_ObjectTrackedEvent e = new _IObjectTrackerEvents_ObjectTrackedEvent(pObject);
			parent.RaiseOnObjectTracked(parent, e);
		}

		public virtual void ObjectUntracked(
			    EvleDex.IObject pObject)
		{
			_IObjectTrackerEvents_ObjectUntrackedEvent e = new _IObjectTrackerEvents_ObjectUntrackedEvent(pObject);
			parent.RaiseOnObjectUntracked(parent, e);
		}

		public virtual void ObjectLost(
			    EvleDex.IObject pObject)
		{
			_IObjectTrackerEvents_ObjectLostEvent e = new _IObjectTrackerEvents_ObjectLostEvent(pObject);
			parent.RaiseOnObjectLost(parent, e);
		}

		public virtual void TrackModeChanged(
			    EvleDex.ObjectTrackerModeEnum mode)
		{
			_IObjectTrackerEvents_TrackModeChangedEvent e = new _IObjectTrackerEvents_TrackModeChangedEvent(mode);
			parent.RaiseOnTrackModeChanged(parent, e);
		}

	}
}
