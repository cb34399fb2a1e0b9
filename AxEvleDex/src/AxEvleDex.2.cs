/*
 * Wraps several EvleDex COM objects as Windows Forms ActiveX hosts: a search session, a single
 * alarm input, and collections of relays, alarm inputs and auxiliary commands. Each Ax class keeps
 * a typed reference to its COM object in ocx, which AttachInterfaces fills from GetOcx. Every
 * property and method checks ocx and throws InvalidActiveXStateException when it is null;
 * otherwise it forwards the call unchanged. Events flow the other way: CreateSink registers an
 * EventMulticaster with the COM object's connection point. The COM object calls the multicaster,
 * which packs the arguments into an event object and calls the owner's internal RaiseOn method,
 * and that method fires the .NET event with the host control as sender; DetachSink disconnects the
 * cookie again.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
namespace AxEvleDex
{
	/// <summary>
	/// Supports object searching.
	/// </summary>
	[System.Windows.Forms.AxHost.Clsid("{3b763ea5-2402-406f-8c08-3255dc087e5d}")]
	[DesignTimeVisible(true)]
	[DefaultEvent("Progress")]
	public class AxSearchSession : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Typed view of the hosted COM search session. It stays null until AttachInterfaces casts
		/// GetOcx() successfully, and every member below checks it before use.
		/// </summary>
		private EvleDex.ISearchSession ocx;

		/// <summary>
		/// Sink object that CreateSink hands to the COM connection point. It turns COM callbacks
		/// into calls on this control's RaiseOn methods.
		/// </summary>
		private AxSearchSessionEventMulticaster eventMulticaster;

		/// <summary>
		/// Connection to the COM event source, kept so DetachSink can call Disconnect. It stays
		/// null if CreateSink failed.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Passes AxHost the same class id as the Clsid attribute on this class, and AxHost uses it
		/// to create the COM object.
		/// </summary>
		public AxSearchSession() : base("3b763ea5-2402-406f-8c08-3255dc087e5d")
		{
		}

		///<summary>
		/// Current SearchType. This is a read-only field that you can set by calling Start().
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual EvleDex.SearchTypeEnum SearchType
		{
			get
			{
				// Shared guard used by every member. Until AttachInterfaces has stored the COM
				// interface, or if the cast failed, access raises an invalid ActiveX state error
				// naming the member and the kind of access, instead of a NullReferenceException.
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SearchType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				// There is no setter, so this wrapper only reads. The value is fetched from the
				// COM session on each get and is never cached here.
				return ocx.SearchType;
			}
		}

		///<summary>
		/// String filter that will be applied to StringSearch and IVAObjectSearch functions.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(2)]
		public virtual string StringFilter
		{
			get
			{
				// A read before the COM object is attached throws rather than returning null or an
				// empty string.
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StringFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.StringFilter;
			}
			set
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StringFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				// The value, including null or an empty string, goes to the COM session as given;
				// this wrapper does not validate or trim it.
				ocx.StringFilter = value;
			}
		}

		/// <summary>
		/// Integer passed both ways to the COM session. No range check is made on this side, so
		/// zero or negative values go through unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(3)]
		public virtual int TimelineGranularity
		{
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimelineGranularity", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.TimelineGranularity;
			}
			set
			{
				// A set before attachment throws, and nothing is stored locally for later, so it
				// must be repeated once ocx exists.
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimelineGranularity", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				ocx.TimelineGranularity = value;
			}
		}

		///<summary>
		/// Start time that will be applied to TimelineSearch and VcaConfigSearch. Not used for DataSizeSearch.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(4)]
		public virtual EvleDex.Time64 StartTimeFilter
		{
			// Browsable(false) hides this from the property grid, and Hidden keeps the designer
			// from serializing it. It can therefore be set only in code at run time, after ocx
			// exists.
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartTimeFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.StartTimeFilter;
			}
			set
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartTimeFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				// The Time64 value is handed to COM without conversion or any comparison with
				// EndTimeFilter.
				ocx.StartTimeFilter = value;
			}
		}

		///<summary>
		/// End time that will be applied to TimelineSearch and VcaConfigSearch. Not used for DataSizeSearch.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(5)]
		public virtual EvleDex.Time64 EndTimeFilter
		{
			// Hidden from the property grid and from designer serialization, just like
			// StartTimeFilter.
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EndTimeFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.EndTimeFilter;
			}
			set
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EndTimeFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				// This wrapper does not check that the end time is after StartTimeFilter; any such
				// rule is left to the COM session.
				ocx.EndTimeFilter = value;
			}
		}

		///<summary>
		/// Not used for data size searches. Only returns the first and last results. No intermediate results are returned when set to true.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(8)]
		public virtual bool FirstAndLastOnly
		{
			// Value is read from the COM session on each access.
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FirstAndLastOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.FirstAndLastOnly;
			}
			set
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FirstAndLastOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				// The flag is stored in the COM session, so it takes effect for whatever the
				// session does next, not through any state kept here.
				ocx.FirstAndLastOnly = value;
			}
		}

		///<summary>
		/// True if search is completed
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(13)]
		public virtual bool IsComplete
		{
			// Read-only wrapper that asks the COM session on every access, so two reads during a
			// search can differ.
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsComplete", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.IsComplete;
			}
		}

		///<summary>
		/// Config data filter
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(14)]
		public virtual EvleDex.VcaConfigData VcaConfigDataFilter
		{
			// Hidden from the property grid and from designer serialization. The returned object
			// comes straight from COM.
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VcaConfigDataFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.VcaConfigDataFilter;
			}
			set
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VcaConfigDataFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				// The VcaConfigData object is passed to COM as given; null is not checked here.
				ocx.VcaConfigDataFilter = value;
			}
		}

		///<summary>
		/// Current search progress state
		///</summary>
		public event _ISearchSessionEvents_ProgressEventHandler Progress;

		///<summary>
		/// Search results are available
		///</summary>
		public event _ISearchSessionEvents_ResultAvailableEventHandler ResultAvailable;

		///<summary>
		/// Timeline search results are available
		///</summary>
		public event _ISearchSessionEvents_TimelineAvailableEventHandler TimelineAvailable;

		///<summary>
		/// Track search results are available
		///</summary>
		public event _ISearchSessionEvents_TrackAvailableEventHandler TrackAvailable;

		///<summary>
		/// VCA config search results are available
		///</summary>
		public event _ISearchSessionEvents_VcaConfigResultAvailableEventHandler VcaConfigResultAvailable;

		///<summary>
		/// Data size search results are available
		///</summary>
		public event _ISearchSessionEvents_DataSizeResultAvailableEventHandler DataSizeResultAvailable;

		/// <summary>
		/// Adds one event type to the COM session's event filter. Whether repeated calls with the
		/// same type add duplicates is decided by the COM object.
		/// </summary>
		public virtual void AddEventFilter(EvleDex.EventTypeEnum eventType)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddEventFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.AddEventFilter(eventType);
		}

		///<summary>
		/// Add a filter for the track ID
		///</summary>
		public virtual void AddIdentifierFilter(int trackID)
		{
			// Same guard as the properties, but reported as a method invoke.
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddIdentifierFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// trackID goes to COM unchanged, with no sign or range check.
			ocx.AddIdentifierFilter(trackID);
		}

		///<summary>
		/// Clear the event filter
		///</summary>
		public virtual void ClearEventFilter()
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearEventFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// Clears only the event-type filter. The identifier filter is cleared separately by
			// ClearIdentifierFilter.
			ocx.ClearEventFilter();
		}

		/// <summary>
		/// Clears the track identifiers added through AddIdentifierFilter. The COM session holds
		/// that list, so nothing local needs resetting.
		/// </summary>
		public virtual void ClearIdentifierFilter()
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearIdentifierFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.ClearIdentifierFilter();
		}

		///<summary>
		/// Start Search. Use SearchType to determine type of results (StringSearch, TimelineSearch, or IVAObjectSearch)
		///</summary>
		public virtual void Start()
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Start", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// The parameterless overload forwards a timeout of 0, so both Start overloads end in
			// the same COM call.
			ocx.Start(0);
		}

		///<summary>
		/// Start Search. Use SearchType to determine type of results (StringSearch, TimelineSearch, or IVAObjectSearch)
		///</summary>
		public virtual void Start(int timeout)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Start", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// timeout goes to COM unchanged; no range check is made here.
			ocx.Start(timeout);
		}

		///<summary>
		/// Stop searching.
		///</summary>
		public virtual void Stop()
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// Results already raised through the events stay with their handlers. Stop only
			// forwards to COM.
			ocx.Stop();
		}

		///<summary>
		/// Create the connection point and attach event handler.
		///</summary>
		protected override void CreateSink()
		{
			#pragma warning disable 0168
			// AxHost calls this to set up event delivery. The multicaster is built first because
			// the cookie needs it as the sink object.
			try 
			{
				eventMulticaster = new AxSearchSessionEventMulticaster(this);
				// Connects the multicaster to the COM object's _ISearchSessionEvents connection
				// point using ocx, so this depends on AttachInterfaces having stored it. If
				// anything throws, the empty catch drops the exception, cookie stays null and no
				// COM event reaches the handlers.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._ISearchSessionEvents));
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

		/// <summary>
		/// Detach the event handler.
		/// </summary>
		protected override void DetachSink()
		{
			#pragma warning disable 0168
			try 
			{
				// If CreateSink never produced a cookie, this throws NullReferenceException, which
				// the empty catch discards, so detaching never surfaces an error.
				cookie.Disconnect();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}
   
		/// <summary>
		/// Attach local helper interface to the OCX.
		/// </summary>
		protected override void AttachInterfaces()
		{
			#pragma warning disable 0168
			try 
			{
				// If the hosted object does not implement ISearchSession, the cast throws
				// InvalidCastException. The catch then leaves ocx null, so every member reports an
				// invalid ActiveX state.
				ocx = (EvleDex.ISearchSession)GetOcx();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

		/// <summary>
		/// Called by the multicaster's Progress callback. The null check skips raising when no
		/// handler is subscribed, because invoking a null delegate would throw.
		/// </summary>
		internal void RaiseOnProgress(object sender, _ISearchSessionEvents_ProgressEvent e)
		{
			if( Progress != null)
				Progress(sender, e);
		}

		/// <summary>
		/// Same pattern as RaiseOnProgress: the event fires only if a handler is attached, and
		/// sender is whatever the multicaster passes, which is the host control.
		/// </summary>
		internal void RaiseOnResultAvailable(object sender, _ISearchSessionEvents_ResultAvailableEvent e)
		{
			if( ResultAvailable != null)
				ResultAvailable(sender, e);
		}

		/// <summary>
		/// Forwards timeline results from the multicaster to subscribers of TimelineAvailable,
		/// skipping the call when there are none.
		/// </summary>
		internal void RaiseOnTimelineAvailable(object sender, _ISearchSessionEvents_TimelineAvailableEvent e)
		{
			if( TimelineAvailable != null)
				TimelineAvailable(sender, e);
		}

		/// <summary>
		/// Forwards track results to subscribers of TrackAvailable, skipping the call when there
		/// are none.
		/// </summary>
		internal void RaiseOnTrackAvailable(object sender, _ISearchSessionEvents_TrackAvailableEvent e)
		{
			if( TrackAvailable != null)
				TrackAvailable(sender, e);
		}

		/// <summary>
		/// Forwards VCA config results to subscribers of VcaConfigResultAvailable, skipping the
		/// call when there are none.
		/// </summary>
		internal void RaiseOnVcaConfigResultAvailable(object sender, _ISearchSessionEvents_VcaConfigResultAvailableEvent e)
		{
			if( VcaConfigResultAvailable != null)
				VcaConfigResultAvailable(sender, e);
		}

		/// <summary>
		/// Forwards data size results to subscribers of DataSizeResultAvailable, skipping the call
		/// when there are none.
		/// </summary>
		internal void RaiseOnDataSizeResultAvailable(object sender, _ISearchSessionEvents_DataSizeResultAvailableEvent e)
		{
			if( DataSizeResultAvailable != null)
				DataSizeResultAvailable(sender, e);
		}

	}
	/// <summary>
	/// Holds the arguments of one COM Progress callback as public fields. The multicaster builds a
	/// new instance for each callback, so handlers may keep it.
	/// </summary>
	public class _ISearchSessionEvents_ProgressEvent
	{
		public int progress;
		/// <summary>
		/// This is the COM session that raised the callback, not the AxSearchSession host, which
		/// arrives separately as sender.
		/// </summary>
		public EvleDex.ISearchSession pSearchSession;

		/// <summary>
		/// Copies both arguments as given; no range check is made on progress.
		/// </summary>
		public _ISearchSessionEvents_ProgressEvent(int progress, EvleDex.ISearchSession pSearchSession)
		{
			this.progress = progress;
			this.pSearchSession = pSearchSession;
		}
	}
	/// <summary>
	/// Argument object for ResultAvailable. type tells the handler which kind of search produced
	/// pResult.
	/// </summary>
	public class _ISearchSessionEvents_ResultAvailableEvent
	{
		public EvleDex.SearchTypeEnum type;
		public EvleDex.ISearchResult pResult;
		public EvleDex.ISearchSession pSearchSession;

		public _ISearchSessionEvents_ResultAvailableEvent(EvleDex.SearchTypeEnum type, EvleDex.ISearchResult pResult, EvleDex.ISearchSession pSearchSession)
		{
			this.type = type;
			this.pResult = pResult;
			this.pSearchSession = pSearchSession;
		}
	}
	/// <summary>
	/// Argument object for TimelineAvailable, carrying the COM timeline result together with the
	/// search type and session.
	/// </summary>
	public class _ISearchSessionEvents_TimelineAvailableEvent
	{
		public EvleDex.SearchTypeEnum type;
		public EvleDex.ITimeline pResult;
		public EvleDex.ISearchSession pSearchSession;

		public _ISearchSessionEvents_TimelineAvailableEvent(EvleDex.SearchTypeEnum type, EvleDex.ITimeline pResult, EvleDex.ISearchSession pSearchSession)
		{
			this.type = type;
			this.pResult = pResult;
			this.pSearchSession = pSearchSession;
		}
	}
	/// <summary>
	/// Argument object for TrackAvailable, carrying the COM track result together with the search
	/// type and session.
	/// </summary>
	public class _ISearchSessionEvents_TrackAvailableEvent
	{
		public EvleDex.SearchTypeEnum type;
		public EvleDex.ITrack pResult;
		public EvleDex.ISearchSession pSearchSession;

		public _ISearchSessionEvents_TrackAvailableEvent(EvleDex.SearchTypeEnum type, EvleDex.ITrack pResult, EvleDex.ISearchSession pSearchSession)
		{
			this.type = type;
			this.pResult = pResult;
			this.pSearchSession = pSearchSession;
		}
	}
	/// <summary>
	/// Argument object for VcaConfigResultAvailable. pResult is the COM config search result value
	/// as received.
	/// </summary>
	public class _ISearchSessionEvents_VcaConfigResultAvailableEvent
	{
		public EvleDex.SearchTypeEnum type;
		public EvleDex.BVIPVcaConfigSearchResult pResult;
		public EvleDex.ISearchSession pSearchSession;

		public _ISearchSessionEvents_VcaConfigResultAvailableEvent(EvleDex.SearchTypeEnum type, EvleDex.BVIPVcaConfigSearchResult pResult, EvleDex.ISearchSession pSearchSession)
		{
			this.type = type;
			this.pResult = pResult;
			this.pSearchSession = pSearchSession;
		}
	}
	/// <summary>
	/// Argument object for DataSizeResultAvailable. pResult is the COM data size result as
	/// received.
	/// </summary>
	public class _ISearchSessionEvents_DataSizeResultAvailableEvent
	{
		public EvleDex.SearchTypeEnum type;
		public EvleDex.DataSizeResult pResult;
		public EvleDex.ISearchSession pSearchSession;

		public _ISearchSessionEvents_DataSizeResultAvailableEvent(EvleDex.SearchTypeEnum type, EvleDex.DataSizeResult pResult, EvleDex.ISearchSession pSearchSession)
		{
			this.type = type;
			this.pResult = pResult;
			this.pSearchSession = pSearchSession;
		}
	}
	/// <summary>
	/// COM event sink for the search session. ClassInterfaceType.None stops COM from generating a
	/// class interface, so COM reaches this object only through _ISearchSessionEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxSearchSessionEventMulticaster: EvleDex._ISearchSessionEvents
	{
		/// <summary>
		/// Owning control. Every callback below ends in one of its RaiseOn methods.
		/// </summary>
		private AxSearchSession parent;

		public AxSearchSessionEventMulticaster(AxSearchSession parent)
		{
			this.parent = parent; 
		}
		/// <summary>
		/// COM callback: wraps the progress value and session, then raises Progress with the
		/// AxSearchSession as sender, so handlers never see this multicaster.
		/// </summary>
		public virtual void Progress(int progress, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_ProgressEvent e = new _ISearchSessionEvents_ProgressEvent(progress, pSearchSession);
			parent.RaiseOnProgress(parent, e);
		}

		/// <summary>
		/// COM callback for generic results; it packs all three arguments unchanged and passes them
		/// to the owner.
		/// </summary>
		public virtual void ResultAvailable(EvleDex.SearchTypeEnum type, EvleDex.ISearchResult pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_ResultAvailableEvent e = new _ISearchSessionEvents_ResultAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnResultAvailable(parent, e);
		}

		/// <summary>
		/// COM callback for timeline results, forwarded to the owner's TimelineAvailable event.
		/// </summary>
		public virtual void TimelineAvailable(EvleDex.SearchTypeEnum type, EvleDex.ITimeline pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_TimelineAvailableEvent e = new _ISearchSessionEvents_TimelineAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnTimelineAvailable(parent, e);
		}

		/// <summary>
		/// COM callback for track results, forwarded to the owner's TrackAvailable event.
		/// </summary>
		public virtual void TrackAvailable(EvleDex.SearchTypeEnum type, EvleDex.ITrack pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_TrackAvailableEvent e = new _ISearchSessionEvents_TrackAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnTrackAvailable(parent, e);
		}

		/// <summary>
		/// COM callback for VCA config results, forwarded to the owner's VcaConfigResultAvailable
		/// event.
		/// </summary>
		public virtual void VcaConfigResultAvailable(EvleDex.SearchTypeEnum type, EvleDex.BVIPVcaConfigSearchResult pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_VcaConfigResultAvailableEvent e = new _ISearchSessionEvents_VcaConfigResultAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnVcaConfigResultAvailable(parent, e);
		}

		/// <summary>
		/// COM callback for data size results, forwarded to the owner's DataSizeResultAvailable
		/// event.
		/// </summary>
		public virtual void DataSizeResultAvailable(EvleDex.SearchTypeEnum type, EvleDex.DataSizeResult pResult, EvleDex.ISearchSession pSearchSession)
		{
			_ISearchSessionEvents_DataSizeResultAvailableEvent e = new _ISearchSessionEvents_DataSizeResultAvailableEvent(type, pResult, pSearchSession);
			parent.RaiseOnDataSizeResultAvailable(parent, e);
		}

	}
	/// <summary>
	/// Collection of all available relays.
	/// </summary>
	[System.Windows.Forms.AxHost.Clsid("{2b24accb-bda2-4393-b72d-c3b278a9e396}")]
	[DesignTimeVisible(true)]
	[DefaultProperty("Item")]
	public class AxRelays : System.Windows.Forms.AxHost, System.Collections.IEnumerable
	{
		/// <summary>
		/// Typed view of the hosted relay collection. It is null until AttachInterfaces succeeds.
		/// </summary>
		private EvleDex.IRelays ocx;

		private AxRelaysEventMulticaster eventMulticaster;

		/// <summary>
		/// Kept so DetachSink can disconnect; it stays null if CreateSink failed.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Passes AxHost the class id that matches the Clsid attribute on this class.
		/// </summary>
		public AxRelays() : base("2b24accb-bda2-4393-b72d-c3b278a9e396")
		{
		}

		///<summary>
		/// Return the relay with the index specified.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(0)]
		public virtual EvleDex.IRelay this[object index]
		{
			// index is an object and is handed to the COM collection's default member untouched.
			// Which keys are accepted, and what happens on a missing one, is decided by COM.
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Item", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx[index];
			}
		}

		///<summary>
		/// Number of relays in the collection.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual int Count
		{
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Count", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				// Read from COM on each access. A cached count could go stale if the collection
				// changes.
				return ocx.Count;
			}
		}

		///<summary>
		/// IEnumerable implementation for friendly for..each syntax support.
		///</summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEnumerator", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// Returns the COM collection's own enumerator, so foreach over this control walks the
			// relays as COM yields them. Before attachment the guard throws instead of yielding
			// nothing.
			return ocx.GetEnumerator();
		}

		///<summary>
		/// Create the connection point and attach event handler.
		///</summary>
		protected override void CreateSink()
		{
			#pragma warning disable 0168
			try 
			{
				eventMulticaster = new AxRelaysEventMulticaster(this);
				// Connects to _IRelaysEvents using ocx. Failures are swallowed, leaving cookie
				// null.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IRelaysEvents));
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

		/// <summary>
		/// Detach the event handler.
		/// </summary>
		protected override void DetachSink()
		{
			#pragma warning disable 0168
			try 
			{
				// A null cookie throws here, and the empty catch discards the error.
				cookie.Disconnect();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}
   
		/// <summary>
		/// Attach local helper interface to the OCX.
		/// </summary>
		protected override void AttachInterfaces()
		{
			#pragma warning disable 0168
			try 
			{
				// A failed cast leaves ocx null, so Item, Count and GetEnumerator all throw the
				// invalid-state exception.
				ocx = (EvleDex.IRelays)GetOcx();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

	}
	/// <summary>
	/// Sink for _IRelaysEvents. It declares no callbacks of its own and only keeps the owner, so
	/// CreateSink has an object to register but nothing is forwarded to AxRelays.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxRelaysEventMulticaster: EvleDex._IRelaysEvents
	{
		private AxRelays parent;

		public AxRelaysEventMulticaster(AxRelays parent)
		{
			this.parent = parent; 
		}
	}
	/// <summary>
	/// Represents a single discrete alarm input device
	/// </summary>
	[System.Windows.Forms.AxHost.Clsid("{7f4dcd00-9923-4373-9c0c-2756cd9604b3}")]
	[DesignTimeVisible(true)]
	[DefaultEvent("StateChanged")]
	public class AxAlarmInput : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Typed view of the hosted alarm input; it is null until AttachInterfaces succeeds.
		/// </summary>
		private EvleDex.IAlarmInput ocx;

		private AxAlarmInputEventMulticaster eventMulticaster;

		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Passes AxHost the class id that matches the Clsid attribute on this class.
		/// </summary>
		public AxAlarmInput() : base("7f4dcd00-9923-4373-9c0c-2756cd9604b3")
		{
		}

		///<summary>
		/// Name of the alarm input
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(2)]
		public virtual string CtlName
		{
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				// Reads the COM Name property. Exposing it as CtlName avoids hiding Control.Name,
				// which names the host control itself.
				return ocx.Name;
			}
		}

		///<summary>
		/// Containing device is controllable
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(3)]
		public virtual bool IsControllable
		{
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsControllable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				// Read-only and fetched from COM on every access.
				return ocx.IsControllable;
			}
		}

		/// <summary>
		/// Raised through RaiseOnStateChanged when the COM alarm input calls its sink.
		/// </summary>
		public event _IAlarmInputEvents_StateChangedEventHandler StateChanged;

		///<summary>
		/// Retrieves whether or not the alarm input is active
		///</summary>
		public virtual bool GetState()
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// Queries the COM device each time; no state is cached here.
			return ocx.GetState();
		}

		///<summary>
		/// Manually activates or deactivates the alarm input
		///</summary>
		public virtual void SetState(bool state)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// No check against IsControllable is made here; the requested state goes straight to
			// COM.
			ocx.SetState(state);
		}

		///<summary>
		/// Create the connection point and attach event handler.
		///</summary>
		protected override void CreateSink()
		{
			#pragma warning disable 0168
			try 
			{
				eventMulticaster = new AxAlarmInputEventMulticaster(this);
				// Connects to _IAlarmInputEvents. If this fails, StateChanged never fires.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IAlarmInputEvents));
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

		/// <summary>
		/// Detach the event handler.
		/// </summary>
		protected override void DetachSink()
		{
			#pragma warning disable 0168
			try 
			{
				// A missing cookie causes an exception here that the empty catch discards.
				cookie.Disconnect();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}
   
		/// <summary>
		/// Attach local helper interface to the OCX.
		/// </summary>
		protected override void AttachInterfaces()
		{
			#pragma warning disable 0168
			try 
			{
				// A failed cast leaves ocx null, so CtlName, IsControllable, GetState and SetState
				// all throw.
				ocx = (EvleDex.IAlarmInput)GetOcx();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

		/// <summary>
		/// Skips raising when no handler is subscribed, so a null delegate is never invoked.
		/// </summary>
		internal void RaiseOnStateChanged(object sender, _IAlarmInputEvents_StateChangedEvent e)
		{
			if( StateChanged != null)
				StateChanged(sender, e);
		}

	}
	/// <summary>
	/// Holds one StateChanged callback. pEventSource is the COM alarm input, while the AxAlarmInput
	/// host arrives as sender.
	/// </summary>
	public class _IAlarmInputEvents_StateChangedEvent
	{
		public EvleDex.IAlarmInput pEventSource;
		public bool state;

		public _IAlarmInputEvents_StateChangedEvent(EvleDex.IAlarmInput pEventSource, bool state)
		{
			this.pEventSource = pEventSource;
			this.state = state;
		}
	}
	/// <summary>
	/// Sink for _IAlarmInputEvents, reached by COM only through that interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxAlarmInputEventMulticaster: EvleDex._IAlarmInputEvents
	{
		private AxAlarmInput parent;

		public AxAlarmInputEventMulticaster(AxAlarmInput parent)
		{
			this.parent = parent; 
		}
		/// <summary>
		/// Wraps the source and new state, then raises StateChanged on the owner with the host
		/// control as sender.
		/// </summary>
		public virtual void StateChanged(EvleDex.IAlarmInput pEventSource, bool state)
		{
			_IAlarmInputEvents_StateChangedEvent e = new _IAlarmInputEvents_StateChangedEvent(pEventSource, state);
			parent.RaiseOnStateChanged(parent, e);
		}

	}
	/// <summary>
	/// Collection of all possible alarm triggers for a given device
	/// </summary>
	[System.Windows.Forms.AxHost.Clsid("{042b4ec0-e663-4234-a445-15fe82793384}")]
	[DesignTimeVisible(true)]
	[DefaultProperty("Item")]
	public class AxAlarmInputs : System.Windows.Forms.AxHost, System.Collections.IEnumerable
	{
		/// <summary>
		/// Typed view of the hosted alarm input collection; it is null until AttachInterfaces
		/// succeeds.
		/// </summary>
		private EvleDex.IAlarmInputs ocx;

		private AxAlarmInputsEventMulticaster eventMulticaster;

		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		public AxAlarmInputs() : base("042b4ec0-e663-4234-a445-15fe82793384")
		{
		}

		///<summary>
		/// Returns an alarm input device of the index specified.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(0)]
		public virtual EvleDex.IAlarmInput this[object index]
		{
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Item", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				// index is passed to COM untouched; lookup rules and failures come from the COM
				// collection.
				return ocx[index];
			}
		}

		///<summary>
		/// Number of alarm input devices
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual int Count
		{
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Count", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				// Read from COM on each access.
				return ocx.Count;
			}
		}

		///<summary>
		/// IEnumerable implementation for friendly for..each syntax support.
		///</summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEnumerator", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// Hands back the COM enumerator directly. Each element is whatever COM yields.
			return ocx.GetEnumerator();
		}

		///<summary>
		/// Create the connection point and attach event handler.
		///</summary>
		protected override void CreateSink()
		{
			#pragma warning disable 0168
			try 
			{
				eventMulticaster = new AxAlarmInputsEventMulticaster(this);
				// Connects to _IAlarmInputsEvents. Failures are swallowed and leave cookie null.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IAlarmInputsEvents));
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

		/// <summary>
		/// Detach the event handler.
		/// </summary>
		protected override void DetachSink()
		{
			#pragma warning disable 0168
			try 
			{
				// A null cookie throws here, and the empty catch discards the error.
				cookie.Disconnect();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}
   
		/// <summary>
		/// Attach local helper interface to the OCX.
		/// </summary>
		protected override void AttachInterfaces()
		{
			#pragma warning disable 0168
			try 
			{
				// A failed cast leaves ocx null, so every member reports the invalid ActiveX
				// state.
				ocx = (EvleDex.IAlarmInputs)GetOcx();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

	}
	/// <summary>
	/// Sink for _IAlarmInputsEvents. It declares no callbacks and only keeps the owner.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxAlarmInputsEventMulticaster: EvleDex._IAlarmInputsEvents
	{
		private AxAlarmInputs parent;

		public AxAlarmInputsEventMulticaster(AxAlarmInputs parent)
		{
			this.parent = parent; 
		}
	}
	/// <summary>
	/// Collection of all possible auxiliary commands for a given device.
	/// </summary>
	[System.Windows.Forms.AxHost.Clsid("{1e5e7f0b-2fee-4efc-8952-f4d9a47524f8}")]
	[DesignTimeVisible(true)]
	[DefaultProperty("Item")]
	public class AxAuxCommands : System.Windows.Forms.AxHost, System.Collections.IEnumerable
	{
		/// <summary>
		/// Typed view of the hosted auxiliary command collection; it is null until AttachInterfaces
		/// succeeds.
		/// </summary>
		private EvleDex.IAuxCommands ocx;

		private AxAuxCommandsEventMulticaster eventMulticaster;

		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Passes AxHost the class id that matches the Clsid attribute on this class.
		/// </summary>
		public AxAuxCommands() : base("1e5e7f0b-2fee-4efc-8952-f4d9a47524f8")
		{
		}

		///<summary>
		/// Return the AuxCommand with the index specified.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(0)]
		public virtual EvleDex.IAuxCommand this[object index]
		{
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Item", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				// index is passed to COM untouched; lookup rules come from the COM collection.
				return ocx[index];
			}
		}

		///<summary>
		/// Number of Aux commands in the collection.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual int Count
		{
			get
			{
				if( ocx == null )
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Count", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				// Read from COM on each access.
				return ocx.Count;
			}
		}

		///<summary>
		/// IEnumerable implementation for friendly for..each syntax support.
		///</summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEnumerator", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// Returns the COM enumerator so foreach walks the commands as COM yields them.
			return ocx.GetEnumerator();
		}

		///<summary>
		/// Create the connection point and attach event handler.
		///</summary>
		protected override void CreateSink()
		{
			#pragma warning disable 0168
			try 
			{
				eventMulticaster = new AxAuxCommandsEventMulticaster(this);
				// Connects to _IAuxCommandsEvents. Failures are swallowed and leave cookie null.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IAuxCommandsEvents));
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

		/// <summary>
		/// Detach the event handler.
		/// </summary>
		protected override void DetachSink()
		{
			#pragma warning disable 0168
			try 
			{
				// A null cookie throws here, and the empty catch discards the error.
				cookie.Disconnect();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}
   
		/// <summary>
		/// Attach local helper interface to the OCX.
		/// </summary>
		protected override void AttachInterfaces()
		{
			#pragma warning disable 0168
			try 
			{
				// A failed cast leaves ocx null, so Item, Count and GetEnumerator all throw.
				ocx = (EvleDex.IAuxCommands)GetOcx();
			}
			catch( Exception ex )
			{}
			#pragma warning restore 0168
		}

	}
	/// <summary>
	/// Sink for _IAuxCommandsEvents. It declares no callbacks and only keeps the owner.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxAuxCommandsEventMulticaster: EvleDex._IAuxCommandsEvents
	{
		private AxAuxCommands parent;

		public AxAuxCommandsEventMulticaster(AxAuxCommands parent)
		{
			this.parent = parent; 
		}
	}
}
