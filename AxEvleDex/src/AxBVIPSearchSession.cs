/*
 * Wraps a COM search-session control in a Windows Forms AxHost, so .NET code can set filters,
 * start and stop a search, and receive the control's callbacks as ordinary events. AxHost creates
 * the control from the CLSID passed to the base constructor. AttachInterfaces casts that control
 * to ISearchSession and stores it in ocx, which every property and method forwards to. CreateSink
 * hooks an AxBVIPSearchSessionEventMulticaster to the control's _ISearchSessionEvents connection
 * point. That sink turns each COM callback into an event-args object and raises the matching event
 * here through the internal RaiseOn methods, and DetachSink ends the connection.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace AxEvleDex
{
	/// <summary>
	/// The CLSID in this attribute and the string given to the base constructor name the same
	/// class, so changing one without the other makes them disagree. DefaultEvent makes Progress
	/// the event the designer wires when the control is double-clicked.
	/// </summary>
	[AxHost.ClsidAttribute("{e6f6b17d-883c-4b39-8462-bf3250afe68b}"), DesignTimeVisible(true), DefaultEvent("Progress")]
	public class AxBVIPSearchSession : AxHost
	{
		
		/// <summary>
		/// Typed view of the live COM control, assigned only in AttachInterfaces. It is null before
		/// the control exists or if the cast there failed. Every member below tests for that and
		/// throws InvalidActiveXStateException instead of calling through null.
		/// </summary>
		private EvleDex.ISearchSession ocx = null;
		/// <summary>
		/// Sink handed to the connection point in CreateSink; a new one is built on each CreateSink
		/// call.
		/// </summary>
		private AxBVIPSearchSessionEventMulticaster eventMulticaster;
		/// <summary>
		/// Advise handle from CreateSink, used by DetachSink to disconnect; it stays null until
		/// CreateSink succeeds.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Only the CLSID is known at construction; no COM interface is reachable until AxHost runs
		/// AttachInterfaces.
		/// </summary>
		public AxBVIPSearchSession() : base("e6f6b17d-883c-4b39-8462-bf3250afe68b") {}
		
        /// <summary>
        /// Read-only, because the value comes from the control.
        /// DesignerSerializationVisibility.Hidden keeps the designer from writing this or any of
        /// the properties below into generated code. These values are therefore set at run time,
        /// once the control is attached.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
		public virtual EvleDex.SearchTypeEnum SearchType
		{
			get
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(SearchType), AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SearchType;
			}
		}
		
        /// <summary>
        /// Both accessors pass straight through, and the wrapper keeps no copy, so a read returns
        /// whatever the control now reports.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
		public virtual string StringFilter
		{
			get
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(StringFilter), AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.StringFilter;
			}
			set
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(StringFilter), AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.StringFilter = value;
			}
		}
		
        /// <summary>
        /// The int is forwarded unchanged and no range is checked here, so any limits come from the
        /// control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(3)]
		public virtual int TimelineGranularity
		{
			get
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(TimelineGranularity), AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.TimelineGranularity;
			}
			set
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(TimelineGranularity), AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.TimelineGranularity = value;
			}
		}
		
        /// <summary>
        /// Browsable(false) also hides this from the property grid, as it does for EndTimeFilter
        /// and VcaConfigDataFilter.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4)]
		public virtual EvleDex.Time64 StartTimeFilter
		{
			get
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(StartTimeFilter), AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.StartTimeFilter;
			}
			set
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(StartTimeFilter), AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.StartTimeFilter = value;
			}
		}
		
        /// <summary>
        /// The wrapper does not compare this with StartTimeFilter, so the control receives whatever
        /// pair is set.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(5)]
		public virtual EvleDex.Time64 EndTimeFilter
		{
			get
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(EndTimeFilter), AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.EndTimeFilter;
			}
			set
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(EndTimeFilter), AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.EndTimeFilter = value;
			}
		}
		
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(8)]
		public virtual bool FirstAndLastOnly
		{
			get
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(FirstAndLastOnly), AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.FirstAndLastOnly;
			}
			set
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(FirstAndLastOnly), AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.FirstAndLastOnly = value;
			}
		}
		
        /// <summary>
        /// Read-only, with no setter; each read asks the control again.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(13)]
		public virtual bool IsComplete
		{
			get
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(IsComplete), AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.IsComplete;
			}
		}
		
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(14)]
		public virtual EvleDex.VcaConfigData VcaConfigDataFilter
		{
			get
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(VcaConfigDataFilter), AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VcaConfigDataFilter;
			}
			set
			{
				if ((object) ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException(nameof(VcaConfigDataFilter), AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VcaConfigDataFilter = value;
			}
		}

		/// <summary>
		/// These are raised only through the RaiseOn methods below, which the multicaster calls. A
		/// callback that arrives while no handler is subscribed is dropped.
		/// </summary>
		public event _ISearchSessionEvents_ProgressEventHandler Progress;
		public event _ISearchSessionEvents_ResultAvailableEventHandler ResultAvailable;
		public event _ISearchSessionEvents_TimelineAvailableEventHandler TimelineAvailable;
		public event _ISearchSessionEvents_TrackAvailableEventHandler TrackAvailable;
		public event _ISearchSessionEvents_VcaConfigResultAvailableEventHandler VcaConfigResultAvailable;
		public event _ISearchSessionEvents_DataSizeResultAvailableEventHandler DataSizeResultAvailable;
		
		/// <summary>
		/// Adds one event type per call; ClearEventFilter removes them. The wrapper keeps no list,
		/// so duplicates are not checked here.
		/// </summary>
		public virtual void AddEventFilter(EvleDex.EventTypeEnum eventType)
		{
			if ((object) ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException(nameof(AddEventFilter), AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AddEventFilter(eventType);
		}
		
		/// <summary>
		/// Adds one track id per call; ClearIdentifierFilter removes them, and no check on the id
		/// is made here.
		/// </summary>
		public virtual void AddIdentifierFilter(int trackID)
		{
			if ((object) ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException(nameof(AddIdentifierFilter), AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AddIdentifierFilter(trackID);
		}
		
		public virtual void ClearEventFilter()
		{
			if ((object) ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException(nameof(ClearEventFilter), AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ClearEventFilter();
		}
		
		public virtual void ClearIdentifierFilter()
		{
			if ((object) ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException(nameof(ClearIdentifierFilter), AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ClearIdentifierFilter();
		}

		/// <summary>
		/// Equivalent to Start(0): this overload forwards a timeout of 0.
		/// </summary>
		public virtual void Start()
		{
			if ((object) ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException(nameof(Start), AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Start(0);
		}

		/// <summary>
		/// The timeout is forwarded unchanged; its unit and meaning belong to the control.
		/// </summary>
		public virtual void Start(int timeout)
		{
			if ((object) ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException(nameof(Start), AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Start(timeout);
		}

		public virtual void Stop()
		{
			if ((object) ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException(nameof(Stop), AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Stop();
		}

		/// <summary>
		/// AxHost calls this to connect events. It passes ocx, so it depends on AttachInterfaces
		/// having set that field first. Any exception is swallowed, which leaves cookie unset, and
		/// then none of the events will fire.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxBVIPSearchSessionEventMulticaster(this);
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._ISearchSessionEvents));
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// Disconnect stops the control from calling the multicaster. If CreateSink never set
		/// cookie, this call throws and the empty catch absorbs it.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch(System.Exception)
			{
			}
		}
		
		/// <summary>
		/// GetOcx returns the underlying COM object. If the cast fails, the exception is swallowed
		/// and ocx stays null, so each later member call throws InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (EvleDex.ISearchSession) GetOcx();
			}
			catch(System.Exception)
			{
			}
		}
		
		/// <summary>
		/// Internal, so only code in this assembly such as the multicaster can raise the event. The
		/// null test skips the call when nothing is subscribed.
		/// </summary>
		internal void RaiseOnProgress(object sender, _ISearchSessionEvents_ProgressEvent e)
		{
			if (Progress != null)
				Progress(sender, e);
		}
		
		internal void RaiseOnResultAvailable(object sender, _ISearchSessionEvents_ResultAvailableEvent e)
		{
			if (ResultAvailable != null)
				ResultAvailable(sender, e);
		}
		
		internal void RaiseOnTimelineAvailable(object sender, _ISearchSessionEvents_TimelineAvailableEvent e)
		{
			if (TimelineAvailable != null)
				TimelineAvailable(sender, e);
		}
		
		internal void RaiseOnTrackAvailable(object sender, _ISearchSessionEvents_TrackAvailableEvent e)
		{
			if (TrackAvailable != null)
				TrackAvailable(sender, e);
		}
		
		internal void RaiseOnVcaConfigResultAvailable(object sender, _ISearchSessionEvents_VcaConfigResultAvailableEvent e)
		{
			if (VcaConfigResultAvailable != null)
				VcaConfigResultAvailable(sender, e);
		}
		
		internal void RaiseOnDataSizeResultAvailable(object sender, _ISearchSessionEvents_DataSizeResultAvailableEvent e)
		{
			if (DataSizeResultAvailable != null)
				DataSizeResultAvailable(sender, e);
		}
	}

    /// <summary>
    /// Implements the COM event interface. ClassInterfaceType.None exposes only that interface to
    /// COM and no generated class interface. Each callback packs its arguments into the matching
    /// event-args type and raises the event on parent, with parent as sender. Handlers therefore
    /// see the wrapper as sender, while the COM session object still travels in the args.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
	public class AxBVIPSearchSessionEventMulticaster : EvleDex._ISearchSessionEvents
	{
		
		/// <summary>
		/// Set once in the constructor, and every callback is routed to it.
		/// </summary>
		private AxBVIPSearchSession parent;
		
		public AxBVIPSearchSessionEventMulticaster(AxBVIPSearchSession parent)
		{
			this.parent = parent;
		}
		
		/// <summary>
		/// The progress value is passed on as the control reports it, with no scaling or clamping
		/// here.
		/// </summary>
		public virtual void Progress(int progress, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_ProgressEvent e = new _ISearchSessionEvents_ProgressEvent(progress, pSearchSession);
			parent.RaiseOnProgress(parent, e);
		}

		public virtual void ResultAvailable(EvleDex.SearchTypeEnum type, EvleDex.ISearchResult pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_ResultAvailableEvent e = new _ISearchSessionEvents_ResultAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnResultAvailable(parent, e);
		}

		public virtual void TimelineAvailable(EvleDex.SearchTypeEnum type, EvleDex.ITimeline pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_TimelineAvailableEvent e = new _ISearchSessionEvents_TimelineAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnTimelineAvailable(parent, e);
		}

		public virtual void TrackAvailable(EvleDex.SearchTypeEnum type, EvleDex.ITrack pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_TrackAvailableEvent e = new _ISearchSessionEvents_TrackAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnTrackAvailable(parent, e);
		}

		public virtual void VcaConfigResultAvailable(EvleDex.SearchTypeEnum type, EvleDex.BVIPVcaConfigSearchResult pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_VcaConfigResultAvailableEvent e = new _ISearchSessionEvents_VcaConfigResultAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnVcaConfigResultAvailable(parent, e);
		}

		public virtual void DataSizeResultAvailable(EvleDex.SearchTypeEnum type, EvleDex.DataSizeResult pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_DataSizeResultAvailableEvent e = new _ISearchSessionEvents_DataSizeResultAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnDataSizeResultAvailable(parent, e);
		}
	}
}
