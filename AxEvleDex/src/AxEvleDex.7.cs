/*
 * Hosts a set of COM controls as Windows Forms AxHost components, one wrapper class per control
 * class id, so that forms can place them and call them through typed members. Each wrapper keeps
 * the control's interface in an ocx field, which AttachInterfaces fills by casting GetOcx(). Every
 * property and method checks that field: while it is null the call throws
 * InvalidActiveXStateException, and otherwise the call goes to the control unchanged. The video
 * input and media database wrappers also build a sink object that implements the control's event
 * interface and connect it with a ConnectionPointCookie. The sink packs each callback's arguments
 * into an event object and calls the parent, which raises the matching .NET event. Failures while
 * attaching, sinking or detaching are swallowed, so a failed cast shows up only later, as that
 * state exception.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
	/// <summary>
	/// Wraps the video input control. The designer treats SignalStateChanged as the default event
	/// because of DefaultEvent.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{2bde1f42-be13-49fb-8575-5957d3a12096}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	[System.ComponentModel.DefaultEvent("SignalStateChanged")]
	public class AxBVIPVideoInput : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Typed interface of the hosted control. It is null until AttachInterfaces succeeds, and
		/// every member below tests it before forwarding a call.
		/// </summary>
		private EvleDex.IVideoInput ocx = null;
		/// <summary>
		/// Sink created in CreateSink. It receives the control's callbacks and passes them to
		/// RaiseOnSignalStateChanged.
		/// </summary>
		private AxBVIPVideoInputEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Connection opened in CreateSink and closed in DetachSink. If CreateSink failed before
		/// assigning it, it stays null, and the Disconnect call in DetachSink then throws; the
		/// catch there swallows that exception.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie = null;

		/// <summary>
		/// Passes AxHost the same class id as the ClsidAttribute above; the control is created from
		/// that id.
		/// </summary>
		public AxBVIPVideoInput(): base("2bde1f42-be13-49fb-8575-5957d3a12096")
		{}

		/// <summary>
		/// Hidden from designer serialization and from the property grid. Each read fetches the
		/// stream interface from the control again rather than storing it here.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual EvleDex.IDataStream Stream
		{
			get
			{
				// Before AttachInterfaces has run, or if its cast failed, there is no control to
				// ask. The read therefore fails with the AxHost state exception, which names this
				// property and PropertyGet.
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stream", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Stream;
			}
		}
		#region AxBVIPVideoInput Properties

		/// <summary>
		/// Control already has a Name property, so the control's own Name is exposed under CtlName;
		/// the getter reads that Name.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string CtlName
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Name;
			}
		}

		/// <summary>
		/// Both read and write go straight to the control. This wrapper checks no range, so any
		/// limits are up to the control.
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual int Brightness
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Brightness", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Brightness;
			}
			// The setter reports PropertySet rather than PropertyGet, so the exception shows which
			// kind of access failed.
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Brightness", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Brightness = value;
			}
		}

		/// <summary>
		/// Works the same way as Brightness: a pass-through to the control with no range check in
		/// this wrapper.
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual int Contrast
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Contrast", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Contrast;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Contrast", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Contrast = value;
			}
		}

		#endregion
		/// <summary>
		/// Hidden from the property grid and from serialization; each read returns the control's
		/// camera controller.
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual EvleDex.ICameraController CameraController
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CameraController", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.CameraController;
			}
		}
		#region AxBVIPVideoInput Methods

		/// <summary>
		/// GetSignalState, GetMotionState and GetAlarmState each ask the control on every call.
		/// Nothing is cached here, so they can differ from the flags carried by the last
		/// SignalStateChanged.
		/// </summary>
		public virtual bool GetSignalState()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSignalState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetSignalState();
		}

		public virtual bool GetMotionState()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMotionState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetMotionState();
		}

		public virtual bool GetAlarmState()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAlarmState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetAlarmState();
		}

		/// <summary>
		/// Calls the control's CreateStream every time it is called and returns the result. It is
		/// separate from the Stream property, which only reads.
		/// </summary>
		public virtual EvleDex.IDataStream CreateStream()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.CreateStream();
		}

		#endregion

		/// <summary>
		/// Raised through RaiseOnSignalStateChanged when the control calls the sink. No handler is
		/// ever called if CreateSink failed to connect.
		/// </summary>
		public event _IVideoInputEvents_SignalStateChangedEventHandler SignalStateChanged;

		/// <summary>
		/// Builds the sink and connects it to the control's _IVideoInputEvents connection point.
		/// The connection is built from ocx, so it relies on AttachInterfaces having set that
		/// field. Any failure, such as a null ocx or a control without that connection point, is
		/// swallowed and leaves the event unwired.
		/// </summary>
		protected override void CreateSink()
		{
			try 
			{
				this.eventMulticaster = new AxBVIPVideoInputEventMulticaster(this);
				// If this constructor throws, eventMulticaster is already set but cookie stays
				// null.
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IVideoInputEvents));
			}
			catch(System.Exception)
			{}
		}

		/// <summary>
		/// Undoes CreateSink. Exceptions are ignored, including the one from a null cookie, so
		/// teardown of the host carries on.
		/// </summary>
		protected override void DetachSink()
		{
			try 
			{
				this.cookie.Disconnect();
			}
			catch(System.Exception)
			{}
		}

		/// <summary>
		/// This cast is what makes every member usable. If it throws, ocx keeps its null and later
		/// calls raise InvalidActiveXStateException instead of failing here.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IVideoInput) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

		/// <summary>
		/// Called only by the sink. The null test skips the call when no handler is subscribed. The
		/// sender is whatever the sink passes, which is the wrapper itself.
		/// </summary>
		internal void RaiseOnSignalStateChanged(object sender, _IVideoInputEvents_SignalStateChangedEvent e) 
		{
			if (this.SignalStateChanged != null) 
			{ 
				this.SignalStateChanged(sender, e);
			}
		}
	}

	/// <summary>
	/// ClassInterfaceType.None stops COM from seeing a generated class interface, so the control
	/// reaches this object only through _IVideoInputEvents.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class AxBVIPVideoInputEventMulticaster : EvleDex._IVideoInputEvents
	{
		/// <summary>
		/// Wrapper that raises the .NET events; it is set once, in the constructor.
		/// </summary>
		private AxBVIPVideoInput parent;

		public AxBVIPVideoInputEventMulticaster(AxBVIPVideoInput parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// The control calls this with the source and the signal, motion and alarm flags. They are
		/// packed into one event object and handed to the parent, with the parent as sender rather
		/// than pEventSource. Handlers therefore see the wrapper as sender, while the COM source
		/// stays available inside the event object.
		/// </summary>
		public virtual void SignalStateChanged(EvleDex.IVideoInput pEventSource, bool signalState, bool motion, bool alarm
			)
		{
			_IVideoInputEvents_SignalStateChangedEvent e = new _IVideoInputEvents_SignalStateChangedEvent(pEventSource, signalState, motion, alarm
				);
			this.parent.RaiseOnSignalStateChanged(parent, e);
		}

	}

	/// <summary>
	/// Wraps the media database control. It uses the same attach, sink and forward pattern as the
	/// video input wrapper, with two events, Progress and Info, and with track-level operations.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{9defa2db-5721-4804-8d5a-5f0c3e04969c}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	[System.ComponentModel.DefaultEvent("Progress")]
	public class AxBVIPMediaDatabase : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Null until AttachInterfaces casts the control; every member below checks it first.
		/// </summary>
		private EvleDex.IMediaDatabase ocx = null;
		private AxBVIPMediaDatabaseEventMulticaster eventMulticaster = null;
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie = null;

		public AxBVIPMediaDatabase(): base("9defa2db-5721-4804-8d5a-5f0c3e04969c")
		{}
		#region AxBVIPMediaDatabase Properties

		/// <summary>
		/// Read-only flags value taken from the control on each read; nothing is stored here.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual EvleDex.MediaDatabaseCapabilitiesEnum Capabilities
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Capabilities", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Capabilities;
			}
		}
		#endregion

		#region AxBVIPMediaDatabase Methods
		/// <summary>
		/// Passes searchType to the control as given and returns the session object the control
		/// creates.
		/// </summary>
		public virtual EvleDex.ISearchSession CreateSearchSession(EvleDex.SearchTypeEnum searchType)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateSearchSession", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.CreateSearchSession(searchType);
		}

		/// <summary>
		/// Forwards trackID and the playback controller unchanged. A null controller is passed to
		/// the control without any check here.
		/// </summary>
		public virtual EvleDex.IMediaSession GetMediaSession(int trackID, 
			EvleDex.IPlaybackController pController)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMediaSession", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetMediaSession(trackID, pController);
		}

		/// <summary>
		/// EraseTrack, ProtectTrack and UnprotectTrack share one shape: a track, a start and end
		/// time, and an occurrence, all forwarded unchanged. The int the control returns is passed
		/// back as is.
		/// </summary>
		public virtual int EraseTrack(int trackID, EvleDex.Time64 pStartTime, 
			EvleDex.Time64 pEndTime, int occurrence)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EraseTrack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EraseTrack(trackID, pStartTime, pEndTime, occurrence);
		}

		/// <summary>
		/// The start time parameter here is named startTime instead of pStartTime, but it is
		/// forwarded the same way.
		/// </summary>
		public virtual int ProtectTrack(int trackID, EvleDex.Time64 startTime, 
			EvleDex.Time64 pEndTime, int occurrence)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProtectTrack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ProtectTrack(trackID, startTime, pEndTime, occurrence);
		}

		public virtual int UnprotectTrack(int trackID, EvleDex.Time64 pStartTime, 
			EvleDex.Time64 pEndTime, int occurrence)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UnprotectTrack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.UnprotectTrack(trackID, pStartTime, pEndTime, occurrence);
		}

		/// <summary>
		/// Takes only a time range, with no track id or occurrence, and returns the control's int
		/// result.
		/// </summary>
		public virtual int PerformAuthentication(EvleDex.Time64 pStartTime, 
			EvleDex.Time64 pEndTime)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PerformAuthentication", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.PerformAuthentication(pStartTime, pEndTime);
		}

		/// <summary>
		/// Passes the id straight to the control. This wrapper keeps no record of ids, so the
		/// control alone decides how to handle an unknown one.
		/// </summary>
		public virtual void CancelOperation(int transactionID)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CancelOperation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.CancelOperation(transactionID);
		}
		#endregion
		/// <summary>
		/// Raised through RaiseOnProgress when the control reports progress to the sink.
		/// </summary>
		public event _IMediaDatabaseEvents_ProgressEventHandler Progress;
		/// <summary>
		/// Raised through RaiseOnInfo when the control sends text to the sink.
		/// </summary>
		public event _IMediaDatabaseEvents_InfoEventHandler Info;

		/// <summary>
		/// One sink object serves both Progress and Info and is connected to _IMediaDatabaseEvents.
		/// It relies on ocx in the same way, and it fails silently in the same way as the video
		/// input wrapper.
		/// </summary>
		protected override void CreateSink()
		{
			try 
			{
				this.eventMulticaster = new AxBVIPMediaDatabaseEventMulticaster(this);
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IMediaDatabaseEvents));
			}
			catch(System.Exception)
			{}
		}

		/// <summary>
		/// Disconnects the cookie. A null cookie or a failed disconnect is swallowed.
		/// </summary>
		protected override void DetachSink()
		{
			try 
			{
				this.cookie.Disconnect();
			}
			catch(System.Exception)
			{}
		}

		/// <summary>
		/// A failed cast leaves ocx null, so every member here throws the state exception later.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IMediaDatabase) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

		/// <summary>
		/// Skips the call when no handler is subscribed; otherwise it passes the sink's sender and
		/// event on unchanged.
		/// </summary>
		internal void RaiseOnProgress(object sender, _IMediaDatabaseEvents_ProgressEvent e) 
		{
			if (this.Progress != null) 
			{ 
				this.Progress(sender, e);
			}
		}

		/// <summary>
		/// Same null test as RaiseOnProgress, for the Info event.
		/// </summary>
		internal void RaiseOnInfo(object sender, _IMediaDatabaseEvents_InfoEvent e) 
		{
			if (this.Info != null) 
			{ 
				this.Info(sender, e);
			}
		}
	}

	/// <summary>
	/// Seen by COM only through _IMediaDatabaseEvents, since no class interface is generated.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class AxBVIPMediaDatabaseEventMulticaster : EvleDex._IMediaDatabaseEvents
	{
		/// <summary>
		/// Set once in the constructor; both callbacks below report to this wrapper.
		/// </summary>
		private AxBVIPMediaDatabase parent;

		public AxBVIPMediaDatabaseEventMulticaster(AxBVIPMediaDatabase parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// transactionID, progressPercent and status reach handlers unchanged. Nothing here clamps
		/// the percentage or interprets the status value.
		/// </summary>
		public virtual void Progress(int transactionID, int progressPercent, EvleDex.MitaLiaHresultEnum status
			)
		{
			_IMediaDatabaseEvents_ProgressEvent e = new _IMediaDatabaseEvents_ProgressEvent(transactionID, progressPercent, status
				);
			this.parent.RaiseOnProgress(parent, e);
		}


		/// <summary>
		/// Wraps the text in an event object and raises Info on the parent, with the parent as
		/// sender.
		/// </summary>
		public virtual void Info(string infoText)
		{
			_IMediaDatabaseEvents_InfoEvent e = new _IMediaDatabaseEvents_InfoEvent(infoText);
			this.parent.RaiseOnInfo(parent, e);
		}

	}

	/// <summary>
	/// Wraps a media session control and has no events: it only attaches the interface, so nothing
	/// subscribes to the control.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{abdb38b1-e1c2-4091-befa-489e485507a7}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	[System.ComponentModel.DefaultProperty("SessionID")]
	public class AxBVIPMediaSession : System.Windows.Forms.AxHost
	{
		private EvleDex.IMediaSession ocx = null;

		public AxBVIPMediaSession(): base("abdb38b1-e1c2-4091-befa-489e485507a7")
		{}
		#region AxBVIPMediaSession Properties
		/// <summary>
		/// DispId 0 is the COM default-member id, which makes SessionID the default value of the
		/// dispatch interface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string SessionID
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SessionID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SessionID;
			}
		}

		/// <summary>
		/// Read from the control on each access, like SinkURL below.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string SourceURL
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SourceURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SourceURL;
			}
		}

		[System.Runtime.InteropServices.DispId(7)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string SinkURL
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SinkURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SinkURL;
			}
		}

		#endregion
		#region AxBVIPMediaSession Methods

		/// <summary>
		/// GetVideoStream and GetAudioStream each ask the control on every call and return separate
		/// stream objects.
		/// </summary>
		public virtual EvleDex.IDataStream GetVideoStream()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVideoStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetVideoStream();
		}

		public virtual EvleDex.IDataStream GetAudioStream()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAudioStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetAudioStream();
		}

		#endregion

		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IMediaSession) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}

	/// <summary>
	/// Has its own class id but casts its control to the same IMediaSession interface, so its
	/// members match AxBVIPMediaSession one for one.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{770d8b0f-5896-4ba8-8681-6513ca43365b}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	[System.ComponentModel.DefaultProperty("SessionID")]
	public class AxBVIPSuperMediaSession : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Typed as IMediaSession; AttachInterfaces fails silently, leaving this null, if the
		/// control does not support that interface.
		/// </summary>
		private EvleDex.IMediaSession ocx = null;

		public AxBVIPSuperMediaSession(): base("770d8b0f-5896-4ba8-8681-6513ca43365b")
		{}
		#region AxBVIPSuperMediaSession Properties

		[System.Runtime.InteropServices.DispId(0)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string SessionID
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SessionID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SessionID;
			}
		}

		[System.Runtime.InteropServices.DispId(6)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string SourceURL
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SourceURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SourceURL;
			}
		}

		[System.Runtime.InteropServices.DispId(7)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string SinkURL
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SinkURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SinkURL;
			}
		}
		#endregion
		#region AxBVIPSuperMediaSession Methods

		public virtual EvleDex.IDataStream GetVideoStream()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVideoStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetVideoStream();
		}

		public virtual EvleDex.IDataStream GetAudioStream()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAudioStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetAudioStream();
		}

		#endregion

		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IMediaSession) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}

	/// <summary>
	/// This helper and the three that follow expose only Cleanup. Each casts its control to its own
	/// helper interface.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{5dafa33a-f10c-4421-b4b1-c0af05977636}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class AxBVIPDataStreamEventsHelper : System.Windows.Forms.AxHost
	{
		private EvleDex.IBVIPDataStreamEventsHelper ocx = null;

		public AxBVIPDataStreamEventsHelper(): base("5dafa33a-f10c-4421-b4b1-c0af05977636")
		{}

		/// <summary>
		/// Forwards to the control's Cleanup. It throws the state exception if the interface was
		/// never attached.
		/// </summary>
		public virtual void Cleanup()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Cleanup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Cleanup();
		}

		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IBVIPDataStreamEventsHelper) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}

	/// <summary>
	/// Same shape as the data stream helper, for the media session helper interface.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{10b0a5b4-9168-4243-a672-05d287386f55}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class AxBVIPMediaSessionEventsHelper : System.Windows.Forms.AxHost
	{
		private EvleDex.IBVIPMediaSessionEventsHelper ocx = null;

		public AxBVIPMediaSessionEventsHelper(): base("10b0a5b4-9168-4243-a672-05d287386f55")
		{}

		public virtual void Cleanup()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Cleanup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Cleanup();
		}

		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IBVIPMediaSessionEventsHelper) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}

	/// <summary>
	/// Same shape again, for the search session helper interface.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{232c2c87-9635-4883-87aa-dd921257e747}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class AxBVIPSearchSessionEventsHelper : System.Windows.Forms.AxHost
	{
		private EvleDex.IBVIPSearchSessionEventsHelper ocx = null;

		public AxBVIPSearchSessionEventsHelper(): base("232c2c87-9635-4883-87aa-dd921257e747")
		{}

		public virtual void Cleanup()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Cleanup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Cleanup();
		}

		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IBVIPSearchSessionEventsHelper) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}

	/// <summary>
	/// Same shape again, for the playback controller helper interface.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{4eb984af-a62f-41d2-9232-72eae06b5ad1}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class AxBVIPPlaybackControllerEventsHelper : System.Windows.Forms.AxHost
	{
		private EvleDex.IBVIPPlaybackControllerEventsHelper ocx = null;

		public AxBVIPPlaybackControllerEventsHelper(): base("4eb984af-a62f-41d2-9232-72eae06b5ad1")
		{}

		public virtual void Cleanup()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Cleanup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Cleanup();
		}

		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IBVIPPlaybackControllerEventsHelper) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}

	/// <summary>
	/// Read-only view of a device event control. Each property reads the control anew and has no
	/// setter.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{6d90a4ad-ba4d-453e-ae65-16e914110427}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class AxBVIPDeviceEvent : System.Windows.Forms.AxHost
	{
		private EvleDex.IEvent ocx = null;

		public AxBVIPDeviceEvent(): base("6d90a4ad-ba4d-453e-ae65-16e914110427")
		{}
		#region AxBVIPDeviceEvent Properties

		[System.Runtime.InteropServices.DispId(1610743808)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual EvleDex.EventTypeEnum EventType
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EventType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.EventType;
			}
		}

		[System.Runtime.InteropServices.DispId(1610743809)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual int Alarm
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Alarm", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Alarm;
			}
		}

		/// <summary>
		/// Reads the control's State member and exposes it as CtlState.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610743810)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual int CtlState
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlState", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.State;
			}
		}

		/// <summary>
		/// Forwarded from the control on each read; no conversion is done here.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610743811)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual int NValue
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.NValue;
			}
		}

		/// <summary>
		/// Forwarded as the control returns it; a null string is not replaced.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610743812)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string StrValue
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StrValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.StrValue;
			}
		}

		#endregion
		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IEvent) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}

	/// <summary>
	/// Wraps the video output control. It has no events, only layout and display configuration
	/// access.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{f4fe7841-9404-4036-8d57-b73f907790ed}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class AxBVIPVideoOutput : System.Windows.Forms.AxHost
	{
		private EvleDex.IVideoOutput ocx = null;

		public AxBVIPVideoOutput(): base("f4fe7841-9404-4036-8d57-b73f907790ed")
		{}
		#region AxBVIPVideoOutput Properties

		[System.Runtime.InteropServices.DispId(1)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string CtlName
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Name;
			}
		}

		/// <summary>
		/// Returns the array as the interop call gives it; this wrapper adds no caching.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual EvleDex.IDisplayLayout[] SupportedLayouts
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SupportedLayouts", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SupportedLayouts;
			}
		}

		[System.Runtime.InteropServices.DispId(5)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual EvleDex.IVideoOutputChannels Channels
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Channels", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Channels;
			}
		}

		#endregion
		#region AxBVIPVideoOutput Methods

		/// <summary>
		/// Together with SetDisplayConfiguration this lets a caller read the current configuration,
		/// change it and pass it back.
		/// </summary>
		public virtual EvleDex.IDisplayConfiguration GetDisplayConfiguration()
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDisplayConfiguration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDisplayConfiguration();
		}

		/// <summary>
		/// The configuration object goes to the control unchecked, null included.
		/// </summary>
		public virtual void SetDisplayConfiguration(
			 EvleDex.IDisplayConfiguration pDisplayConfiguration)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDisplayConfiguration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetDisplayConfiguration(pDisplayConfiguration);
		}

		#endregion

		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IVideoOutput) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}

	/// <summary>
	/// Wraps the audio output control, which has a name and one stream setter.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{64a761fa-fea3-4476-9df3-4407ab418b1b}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class AxBVIPAudioOutput : System.Windows.Forms.AxHost
	{
		private EvleDex.IAudioOutput ocx = null;

		public AxBVIPAudioOutput(): base("64a761fa-fea3-4476-9df3-4407ab418b1b")
		{}
		#region AxBVIPAudioOutput Properties

		[System.Runtime.InteropServices.DispId(2)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual string CtlName
		{
			get
			{
				if (this.ocx == null)
				{
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Name;
			}
		}

		#endregion
		#region AxBVIPAudioOutput Methods

		/// <summary>
		/// Takes object rather than a typed stream, so any value, null included, is passed on for
		/// the control to accept or reject.
		/// </summary>
		public virtual void SetStream(object pStream)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetStream(pStream);
		}

		#endregion

		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IAudioOutput) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}

	/// <summary>
	/// Wraps a control that is initialised with two byte references through Init.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{c8f74f52-6beb-414b-a027-ca60f5e92ab1}")]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class AxBVIPDeviceProxyDependant : System.Windows.Forms.AxHost
	{
		private EvleDex.IBVIPDeviceProxyDependant ocx = null;

		public AxBVIPDeviceProxyDependant(): base("c8f74f52-6beb-414b-a027-ca60f5e92ab1")
		{}

		/// <summary>
		/// Both arguments are passed by ref, so any value the control writes back into them is
		/// visible to the caller after the call. The wrapper does no checks of its own.
		/// </summary>
		public virtual void Init(ref byte deviceProxy, ref byte args)
		{
			if (this.ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Init", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Init(ref deviceProxy, ref args);
		}

		/// <summary>
		/// A failed cast leaves ocx null, and Init then throws the state exception.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try 
			{
				this.ocx = (EvleDex.IBVIPDeviceProxyDependant) this.GetOcx();
			}
			catch(System.Exception)
			{}
		}

	}
}
