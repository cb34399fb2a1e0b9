/*
 * Wraps two COM controls that share the IDataStream interface as Windows Forms AxHost controls,
 * and turns their COM callbacks into .NET events. Each wrapper keeps the interface pointer
 * obtained in AttachInterfaces and forwards every property and Stop to it, throwing
 * InvalidActiveXStateException while that pointer is null. CreateSink registers a per-wrapper
 * multicaster through a ConnectionPointCookie, so the control calls the multicaster's
 * _IDataStreamEvents methods. Each of those builds an event-args object and calls the parent's
 * internal RaiseOn method, which fires the matching public event with the wrapper as sender.
 * DetachSink disconnects that cookie.
 */
using EvleDex;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
	/// <summary>
	/// ClassInterfaceType.None stops .NET from generating a class interface, so COM reaches this
	/// object only through _IDataStreamEvents, the interface the cookie registers it under.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxBVIPLiveStreamDelegateEventMulticaster : _IDataStreamEvents
	{
		/// <summary>
		/// Wrapper whose RaiseOn methods receive every callback; it is set once in the constructor
		/// and never replaced.
		/// </summary>
		private AxBVIPLiveStreamDelegate parent;

		public AxBVIPLiveStreamDelegateEventMulticaster(AxBVIPLiveStreamDelegate parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Called by the control through the connection point; it passes parent as sender, not this
		/// multicaster, so handlers see the control they subscribed on.
		/// </summary>
		public virtual void Disconnected(IDataStream pDataStream)
		{
			_IDataStreamEvents_DisconnectedEvent e = new _IDataStreamEvents_DisconnectedEvent(pDataStream);
			parent.RaiseOnDisconnected(parent, e);
		}

		/// <summary>
		/// The volume integer reaches the args object unchanged; no range check happens at this
		/// layer.
		/// </summary>
		public virtual void VolumeChanged(IDataStream pDataStream, int volume)
		{
			_IDataStreamEvents_VolumeChangedEvent e = new _IDataStreamEvents_VolumeChangedEvent(pDataStream, volume);
			parent.RaiseOnVolumeChanged(parent, e);
		}

		/// <summary>
		/// Whatever ConnectResultEnum value the control reports is forwarded as is; this method
		/// does not filter states.
		/// </summary>
		public virtual void ConnectionStateChanged(IDataStream pDataStream, ConnectResultEnum state)
		{
			_IDataStreamEvents_ConnectionStateChangedEvent e = new _IDataStreamEvents_ConnectionStateChangedEvent(pDataStream, state);
			parent.RaiseOnConnectionStateChanged(parent, e);
		}
	}
	/// <summary>
	/// The base constructor below receives the same CLSID string, and AxHost creates the COM
	/// control from it. DefaultEvent makes Disconnected the event the designer wires up by default.
	/// </summary>
	[AxHost.Clsid("{601e2fe2-7ec5-498c-9214-f889329ce5d3}")]
	[DesignTimeVisible(true)]
	[DefaultEvent("Disconnected")]
	public class AxBVIPLiveStreamDelegate : AxHost
	{
		/// <summary>
		/// Typed pointer to the running control, null until AttachInterfaces succeeds; every
		/// property and Stop checks it before delegating.
		/// </summary>
		private IDataStream ocx;

		/// <summary>
		/// Kept in a field so the sink object stays referenced for as long as the cookie has it
		/// registered.
		/// </summary>
		private AxBVIPLiveStreamDelegateEventMulticaster eventMulticaster;

		/// <summary>
		/// Registration made in CreateSink and undone in DetachSink; it stays null if CreateSink
		/// failed.
		/// </summary>
		private ConnectionPointCookie cookie;

		/// <summary>
		/// Hidden keeps the designer from writing this value into generated code, where reading it
		/// before the control exists would throw.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual bool Multicast
		{
			get
			{
				// Throws rather than returning a default, so callers learn the control has not
				// been created yet instead of getting a false value.
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Multicast", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Multicast;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Multicast", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Multicast = value;
			}
		}

		/// <summary>
		/// Same guard-then-forward pattern as Multicast; the int is handed to the control without
		/// validation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(2)]
		public virtual int Encoder
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Encoder", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Encoder;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Encoder", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Encoder = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(3)]
		public virtual CodingEnum Coding
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Coding", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Coding;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Coding", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Coding = value;
			}
		}

		/// <summary>
		/// Typed as object, so any value passes through to the COM control; no type check happens
		/// here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(8)]
		public virtual object Filter
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Filter", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Filter;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Filter", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Filter = value;
			}
		}

		/// <summary>
		/// The volume value goes to the control exactly as given, with no clamping in this wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(9)]
		public virtual int Volume
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Volume;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Volume = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(10)]
		public virtual object MetaDataFilter
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MetaDataFilter", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.MetaDataFilter;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MetaDataFilter", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.MetaDataFilter = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(11)]
		public virtual bool EnableLipSync
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EnableLipSync", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.EnableLipSync;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EnableLipSync", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.EnableLipSync = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(12)]
		public virtual StreamingProtocolEnum Protocol
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Protocol", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Protocol;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Protocol", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Protocol = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(13)]
		public virtual int KeyFrameMode
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("KeyFrameMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.KeyFrameMode;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("KeyFrameMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.KeyFrameMode = value;
			}
		}

		/// <summary>
		/// Read-only: there is no setter, so media type can only be read from the control, never
		/// set through this wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(15)]
		public virtual MediaTypeEnum MediaType
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MediaType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.MediaType;
			}
		}

		/// <summary>
		/// Raised only by the RaiseOn methods below; when no handler is attached, the raise is
		/// skipped and the callback has no effect.
		/// </summary>
		public event _IDataStreamEvents_DisconnectedEventHandler Disconnected;
		public event _IDataStreamEvents_VolumeChangedEventHandler VolumeChanged;
		public event _IDataStreamEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

		public AxBVIPLiveStreamDelegate() : base("601e2fe2-7ec5-498c-9214-f889329ce5d3")
		{
		}

		/// <summary>
		/// Forwards pFilter unchanged; calling it before the control exists throws with the
		/// MethodInvoke kind rather than doing nothing.
		/// </summary>
		public virtual void Stop(object pFilter)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Stop", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Stop(pFilter);
		}

		/// <summary>
		/// Depends on ocx already set by AttachInterfaces, since the cookie registers
		/// eventMulticaster on ocx. Any exception is swallowed, which leaves cookie null and the
		/// public events never fired, with no error reported.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxBVIPLiveStreamDelegateEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(_IDataStreamEvents));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// All exceptions are caught, including the one from a null cookie when CreateSink failed,
		/// so detaching never throws.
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
		/// If the cast to IDataStream fails, the exception is swallowed and ocx stays null, so
		/// every property and Stop then throws InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (IDataStream)GetOcx();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Called only by the multicaster, which passes this control as sender.
		/// </summary>
		internal void RaiseOnDisconnected(object sender, _IDataStreamEvents_DisconnectedEvent e)
		{
			if (Disconnected!= null)
			{
				Disconnected.Invoke(sender, e);
			}
		}

		internal void RaiseOnVolumeChanged(object sender, _IDataStreamEvents_VolumeChangedEvent e)
		{
			if (VolumeChanged!= null)
			{
				VolumeChanged.Invoke(sender, e);
			}
		}

		internal void RaiseOnConnectionStateChanged(object sender, _IDataStreamEvents_ConnectionStateChangedEvent e)
		{
			if (ConnectionStateChanged!= null)
			{
				ConnectionStateChanged.Invoke(sender, e);
			}
		}
	}

	/// <summary>
	/// Members and DispIds match the live wrapper one for one; only the CLSID and the multicaster
	/// type differ.
	/// </summary>
	[AxHost.Clsid("{bd8f6089-3a76-4072-a572-53ac0f74c743}")]
	[DesignTimeVisible(true)]
	[DefaultEvent("Disconnected")]
	public class AxBVIPReplayDataStreamDelegate : AxHost
	{
		/// <summary>
		/// Null until AttachInterfaces casts the created control; all members below guard on it.
		/// </summary>
		private IDataStream ocx;

		/// <summary>
		/// Held here so the registered sink is not collected while the connection point still
		/// refers to it.
		/// </summary>
		private AxBVIPReplayDataStreamDelegateEventMulticaster eventMulticaster;

		/// <summary>
		/// Set by CreateSink, disconnected by DetachSink; null if registration failed.
		/// </summary>
		private ConnectionPointCookie cookie;

		[DispId(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool Multicast
		{
			get
			{
				// Getting a property before the control is created throws instead of returning
				// false.
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Multicast", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Multicast;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Multicast", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Multicast = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(2)]
		public virtual int Encoder
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Encoder", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Encoder;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Encoder", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Encoder = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(3)]
		public virtual CodingEnum Coding
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Coding", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Coding;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Coding", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Coding = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(8)]
		public virtual object Filter
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Filter", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Filter;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Filter", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Filter = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(9)]
		public virtual int Volume
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Volume;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Volume = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(10)]
		public virtual object MetaDataFilter
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MetaDataFilter", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.MetaDataFilter;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MetaDataFilter", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.MetaDataFilter = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(11)]
		public virtual bool EnableLipSync
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EnableLipSync", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.EnableLipSync;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EnableLipSync", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.EnableLipSync = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(12)]
		public virtual StreamingProtocolEnum Protocol
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Protocol", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Protocol;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Protocol", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Protocol = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(13)]
		public virtual int KeyFrameMode
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("KeyFrameMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.KeyFrameMode;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("KeyFrameMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.KeyFrameMode = value;
			}
		}

		/// <summary>
		/// Get-only, like the live wrapper's MediaType; no setter is exposed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(15)]
		public virtual MediaTypeEnum MediaType
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MediaType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.MediaType;
			}
		}

		/// <summary>
		/// Events receive the replay wrapper as sender because the multicaster passes its parent.
		/// </summary>
		public event _IDataStreamEvents_DisconnectedEventHandler Disconnected;
		public event _IDataStreamEvents_VolumeChangedEventHandler VolumeChanged;
		public event _IDataStreamEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

		/// <summary>
		/// The base constructor gets the same CLSID as the Clsid attribute, and AxHost creates the
		/// COM control from it.
		/// </summary>
		public AxBVIPReplayDataStreamDelegate() : base("bd8f6089-3a76-4072-a572-53ac0f74c743")
		{
		}

		/// <summary>
		/// Same guard as the properties: calling before the control exists throws
		/// InvalidActiveXStateException with the MethodInvoke kind.
		/// </summary>
		public virtual void Stop(object pFilter)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Stop", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Stop(pFilter);
		}

		/// <summary>
		/// Registers this wrapper's own multicaster type on ocx; failures, including a null ocx,
		/// are swallowed and leave cookie null.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxBVIPReplayDataStreamDelegateEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(_IDataStreamEvents));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Any exception, such as from a null cookie, is swallowed, so this override never throws.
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
		/// A failed cast is swallowed and leaves ocx null rather than failing control creation.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (IDataStream)GetOcx();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Skips the invoke when nothing is subscribed; otherwise every attached handler runs with
		/// the given sender.
		/// </summary>
		internal void RaiseOnDisconnected(object sender, _IDataStreamEvents_DisconnectedEvent e)
		{
			if (Disconnected!=null)
			{
				Disconnected.Invoke(sender, e);
			}
		}

		/// <summary>
		/// Carries the volume the control reported, unchanged, to VolumeChanged subscribers.
		/// </summary>
		internal void RaiseOnVolumeChanged(object sender, _IDataStreamEvents_VolumeChangedEvent e)
		{
			if (VolumeChanged!= null)
			{
				VolumeChanged.Invoke(sender, e);
			}
		}

		/// <summary>
		/// Forwards the connection state from the multicaster to subscribers of
		/// ConnectionStateChanged.
		/// </summary>
		internal void RaiseOnConnectionStateChanged(object sender, _IDataStreamEvents_ConnectionStateChangedEvent e)
		{
			if (ConnectionStateChanged != null)
			{
				ConnectionStateChanged.Invoke(sender, e);
			}
		}
	}

	/// <summary>
	/// Sink for the replay wrapper; exposed to COM only as _IDataStreamEvents because no class
	/// interface is generated.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxBVIPReplayDataStreamDelegateEventMulticaster : _IDataStreamEvents
	{
		/// <summary>
		/// Replay wrapper that receives every callback; set once in the constructor.
		/// </summary>
		private AxBVIPReplayDataStreamDelegate parent;

		public AxBVIPReplayDataStreamDelegateEventMulticaster(AxBVIPReplayDataStreamDelegate parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Wraps the reporting stream in args and raises the event with parent as sender.
		/// </summary>
		public virtual void Disconnected(IDataStream pDataStream)
		{
			_IDataStreamEvents_DisconnectedEvent e = new _IDataStreamEvents_DisconnectedEvent(pDataStream);
			parent.RaiseOnDisconnected(parent, e);
		}

		/// <summary>
		/// Passes the reported volume through without checks.
		/// </summary>
		public virtual void VolumeChanged(IDataStream pDataStream, int volume)
		{
			_IDataStreamEvents_VolumeChangedEvent e = new _IDataStreamEvents_VolumeChangedEvent(pDataStream, volume);
			parent.RaiseOnVolumeChanged(parent, e);
		}

		/// <summary>
		/// Forwards any state value the control sends, without filtering.
		/// </summary>
		public virtual void ConnectionStateChanged(IDataStream pDataStream, ConnectResultEnum state)
		{
			_IDataStreamEvents_ConnectionStateChangedEvent e = new _IDataStreamEvents_ConnectionStateChangedEvent(pDataStream, state);
			parent.RaiseOnConnectionStateChanged(parent, e);
		}
	}
}
