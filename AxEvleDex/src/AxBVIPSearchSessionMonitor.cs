/*
 * Wraps a second COM class, under its own CLSID, in an AxHost whose members and events match the
 * search-session wrapper. It also casts its control to ISearchSession and exposes the same
 * filters, Start, Stop and six events. AttachInterfaces stores the cast in ocx, and every member
 * checks ocx before forwarding. CreateSink hooks AxBVIPSearchSessionMonitorEventMulticaster to the
 * _ISearchSessionEvents connection point, and that sink raises each callback as an event on this
 * wrapper. The using EvleDex directive lets the short type names below resolve to the same EvleDex
 * types that the fully qualified names do.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using EvleDex;

namespace AxEvleDex
{
	/// <summary>
	/// This CLSID and the string in the constructor name the same class, and they differ from the
	/// search-session wrapper's. Progress is the event the designer wires by default.
	/// </summary>
	[AxHost.ClsidAttribute("{70b835a3-d972-4084-960a-9aa072acfb29}"), DesignTimeVisible(true), DefaultEvent("Progress")]
	public class AxBVIPSearchSessionMonitor : AxHost
	{
		
		/// <summary>
		/// Although the COM class differs, it is used through the same ISearchSession interface.
		/// Before AttachInterfaces succeeds this is null, and each member then throws
		/// InvalidActiveXStateException.
		/// </summary>
		private EvleDex.ISearchSession ocx = null;
		/// <summary>
		/// Rebuilt each time CreateSink runs and passed to the connection point as the event sink.
		/// </summary>
		private AxBVIPSearchSessionMonitorEventMulticaster eventMulticaster;
		/// <summary>
		/// Null until CreateSink succeeds; DetachSink disconnects through it.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Gives AxHost the CLSID to create; the interface is attached later, in AttachInterfaces.
		/// </summary>
		public AxBVIPSearchSessionMonitor() : base("70b835a3-d972-4084-960a-9aa072acfb29") {}
		
        /// <summary>
        /// Read-only. Like every property here, it is hidden from designer serialization, so it is
        /// read or set only in code at run time.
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
        /// No copy is kept on the wrapper, so reads reflect the control's current value.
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
        /// Forwarded without any range check, so any limits come from the control.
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
        /// Hidden from the property grid as well as from serialization, like EndTimeFilter and
        /// VcaConfigDataFilter.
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
        /// Nothing here checks it against StartTimeFilter.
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
        /// Only a getter is given, so completion state cannot be set from .NET.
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
		/// Subscribers are called only when the multicaster forwards a COM callback through the
		/// RaiseOn methods.
		/// </summary>
		public event _ISearchSessionEvents_ProgressEventHandler Progress;
		public event _ISearchSessionEvents_ResultAvailableEventHandler ResultAvailable;
		public event _ISearchSessionEvents_TimelineAvailableEventHandler TimelineAvailable;
		public event _ISearchSessionEvents_TrackAvailableEventHandler TrackAvailable;
		public event _ISearchSessionEvents_VcaConfigResultAvailableEventHandler VcaConfigResultAvailable;
		public event _ISearchSessionEvents_DataSizeResultAvailableEventHandler DataSizeResultAvailable;
		
		/// <summary>
		/// One filter value per call. Repeats are passed to the control without any duplicate test.
		/// </summary>
		public virtual void AddEventFilter(EventTypeEnum eventType)
		{
			if ((object) ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException(nameof(AddEventFilter), AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AddEventFilter(eventType);
		}
		
		/// <summary>
		/// Adds a single track id; ClearIdentifierFilter removes all of them.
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
		/// The parameterless form sends a timeout of 0 to the control.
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
		/// The caller's timeout is passed through unchanged.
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
		/// Depends on ocx having been set by AttachInterfaces. A failure is swallowed, leaving
		/// cookie null, and the events then never fire.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxBVIPSearchSessionMonitorEventMulticaster(this);
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._ISearchSessionEvents));
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// Ends the advise from CreateSink. When cookie is null, the exception from Disconnect is
		/// caught and ignored.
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
		/// A failed cast is swallowed here, and ocx keeps its null value.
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
		/// A call with no subscribers does nothing.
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
    /// COM sees only the event interface this sink implements. Each callback wraps its arguments in
    /// event args and raises the event on the monitor wrapper, with that wrapper as sender.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
	public class AxBVIPSearchSessionMonitorEventMulticaster : EvleDex._ISearchSessionEvents
	{
		
		/// <summary>
		/// Fixed at construction; all callbacks are forwarded to this wrapper.
		/// </summary>
		private AxBVIPSearchSessionMonitor parent;
		
		public AxBVIPSearchSessionMonitorEventMulticaster(AxBVIPSearchSessionMonitor parent)
		{
			this.parent = parent;
		}
		
		/// <summary>
		/// Arrives from the control's connection point, and the value is forwarded unchanged.
		/// </summary>
		public virtual void Progress(int progress, ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_ProgressEvent e = new _ISearchSessionEvents_ProgressEvent(progress, pSearchSession);
			parent.RaiseOnProgress(parent, e);
		}

		public virtual void ResultAvailable(SearchTypeEnum type, ISearchResult pResult, ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_ResultAvailableEvent e = new _ISearchSessionEvents_ResultAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnResultAvailable(parent, e);
		}

		public virtual void TimelineAvailable(SearchTypeEnum type, ITimeline pResult, ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_TimelineAvailableEvent e = new _ISearchSessionEvents_TimelineAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnTimelineAvailable(parent, e);
		}

		public virtual void TrackAvailable(SearchTypeEnum type, ITrack pResult, ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_TrackAvailableEvent e = new _ISearchSessionEvents_TrackAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnTrackAvailable(parent, e);
		}

		public virtual void VcaConfigResultAvailable(SearchTypeEnum type, BVIPVcaConfigSearchResult pResult, ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_VcaConfigResultAvailableEvent e = new _ISearchSessionEvents_VcaConfigResultAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnVcaConfigResultAvailable(parent, e);
		}

		/// <summary>
		/// The result object from the control is placed in the args as received.
		/// </summary>
		public virtual void DataSizeResultAvailable(SearchTypeEnum type, DataSizeResult pResult, ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_DataSizeResultAvailableEvent e = new _ISearchSessionEvents_DataSizeResultAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnDataSizeResultAvailable(parent, e);
		}
	}
}
