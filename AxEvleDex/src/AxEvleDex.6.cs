/*
 * Wraps several ActiveX controls from the EvleDex COM library as Windows Forms controls, each one
 * an AxHost subclass bound to a single CLSID. When AxHost has created the underlying COM object it
 * calls AttachInterfaces, which casts GetOcx() to the typed interface and stores it in the ocx
 * field. Each forwarding property and method checks that field and throws
 * InvalidActiveXStateException while it is null. Wrappers that surface COM events also override
 * CreateSink and DetachSink: CreateSink builds a multicaster that implements the COM event
 * interface and connects it through a ConnectionPointCookie, and DetachSink disconnects it. Each
 * multicaster callback packs its COM arguments into an event-args object and calls an internal
 * Raise method on its parent, which fires the matching .NET event with the parent control as
 * sender.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    /// <summary>
    /// The CLSID in this attribute is the same string passed to the base constructor below; the two
    /// must be changed together or the designer and the runtime would refer to different COM
    /// classes.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{3800a1b6-3176-48cc-a563-ba335591c75e}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxAudioReceiver : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Typed reference to the live COM control; it is null until AttachInterfaces succeeds, and
        /// every member's guard relies on that.
        /// </summary>
        private EvleDex.IAudioReceiver ocx;

        /// <summary>
        /// AxHost creates the COM object from this CLSID string; no typed interface is available
        /// until AttachInterfaces has run.
        /// </summary>
        public AxAudioReceiver() :
                base("3800a1b6-3176-48cc-a563-ba335591c75e")
        {
        }

        /// <summary>
        /// The stream object goes to the COM receiver unchanged; the wrapper neither checks its
        /// type nor records it.
        /// </summary>
        public virtual void AddStream(object pDataStream)
        {
            // Required because ocx stays null until the control is created, and also stays null if
            // the cast in AttachInterfaces failed.
            if ((this.ocx == null))
            {
                // MethodInvoke marks the failed access as a method call rather than a property
                // read in the exception it raises.
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddStream(pDataStream);
        }

        /// <summary>
        /// The wrapper keeps no list of added streams, so matching each RemoveStream to an earlier
        /// AddStream is left to the caller and the COM control.
        /// </summary>
        public virtual void RemoveStream(object pDataStream)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveStream", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveStream(pDataStream);
        }

        /// <summary>
        /// AxHost calls this once the ActiveX object exists; the cast obtains the interface that
        /// AddStream and RemoveStream forward to.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the object lacks IAudioReceiver the cast throws, the catch discards the
                // exception, and ocx stays null, so later calls throw InvalidActiveXStateException
                // instead.
                this.ocx = ((EvleDex.IAudioReceiver)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
    }

    [System.Windows.Forms.AxHost.ClsidAttribute("{7d886693-0735-4303-8619-1d73678ca8ec}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxAudioSource : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Null until AttachInterfaces casts GetOcx() to IAudioSource.
        /// </summary>
        private EvleDex.IAudioSource ocx;

        public AxAudioSource() :
                base("7d886693-0735-4303-8619-1d73678ca8ec")
        {
        }

        /// <summary>
        /// Hidden keeps the designer from writing this value into form code, so serialization never
        /// reads it while ocx may still be null.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual object Stream
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stream", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Stream;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual int DeviceCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeviceCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DeviceCount;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual int InputCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InputCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.InputCount;
            }
        }

        /// <summary>
        /// The index is passed through without validation; an out-of-range value surfaces as
        /// whatever error the COM call reports.
        /// </summary>
        public virtual void SelectDevice(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectDevice", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SelectDevice(index);
        }

        /// <summary>
        /// Both arguments go to COM unchanged; the wrapper keeps no record of which inputs are
        /// enabled.
        /// </summary>
        public virtual void EnableInput(int index, bool enableFlag)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableInput", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableInput(index, enableFlag);
        }

        /// <summary>
        /// Exposes the COM indexed property DeviceName as a method, since C# cannot declare named
        /// indexed properties; that is why the exception reports MethodInvoke.
        /// </summary>
        public virtual string get_DeviceName(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_DeviceName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_DeviceName(index);
        }

        /// <summary>
        /// Same pattern as get_DeviceName, addressing the inputs counted by InputCount.
        /// </summary>
        public virtual string get_InputName(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_InputName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_InputName(index);
        }

        /// <summary>
        /// Runs when AxHost has created the control; on a failed cast ocx remains null and every
        /// member of this class throws.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((EvleDex.IAudioSource)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
    }

    [System.Windows.Forms.AxHost.ClsidAttribute("{419461d0-6242-4a84-92cb-164fadf5da02}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("AvailabilityChanged")]
    public class AxTranscoderSessions : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Set by AttachInterfaces; CreateSink also reads it as the source of the event connection.
        /// </summary>
        private EvleDex.ITranscoderSessions ocx;

        /// <summary>
        /// The sink registered with the COM connection point; it is held in a field alongside the
        /// cookie while the connection exists.
        /// </summary>
        private AxTranscoderSessionsEventMulticaster eventMulticaster;

        /// <summary>
        /// Represents the active advise connection; DetachSink disconnects through it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxTranscoderSessions() :
                base("419461d0-6242-4a84-92cb-164fadf5da02")
        {
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual int Total
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Total", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Total;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual int Available
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Available", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Available;
            }
        }

        /// <summary>
        /// Raised from the COM AvailabilityChanged callback through the multicaster; sender is this
        /// control and the sessions object travels in the args.
        /// </summary>
        public event _ITranscoderSessionsEvents_AvailabilityChangedEventHandler AvailabilityChanged;

        /// <summary>
        /// Uses ocx as the connection-point source, so it depends on AttachInterfaces having set
        /// ocx; if the connection cannot be made, the catch discards the error and
        /// AvailabilityChanged never fires.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster must exist before the cookie because the cookie registers it as
                // the sink.
                this.eventMulticaster = new AxTranscoderSessionsEventMulticaster(this);
                // typeof(_ITranscoderSessionsEvents) selects which connection point on the COM
                // object receives the sink.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._ITranscoderSessionsEvents));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Ends the event connection; any exception, including one from a cookie that CreateSink
        /// never assigned, is caught so teardown continues.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((EvleDex.ITranscoderSessions)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Called by the multicaster; the null check skips the call when no handler is subscribed.
        /// </summary>
        internal void RaiseOnAvailabilityChanged(object sender, _ITranscoderSessionsEvents_AvailabilityChangedEvent e)
        {
            if ((this.AvailabilityChanged != null))
            {
                this.AvailabilityChanged(sender, e);
            }
        }
    }

    /// <summary>
    /// Carries the sessions object reported by the COM event to AvailabilityChanged handlers.
    /// </summary>
    public class _ITranscoderSessionsEvents_AvailabilityChangedEvent
    {

        /// <summary>
        /// A public field, not a property; handlers read e.sessions directly.
        /// </summary>
        public EvleDex.TranscoderSessions sessions;

        public _ITranscoderSessionsEvents_AvailabilityChangedEvent(EvleDex.TranscoderSessions sessions)
        {
            this.sessions = sessions;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None means COM reaches this object only through the event interface it
    /// implements, which is what the connection point calls.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxTranscoderSessionsEventMulticaster : EvleDex._ITranscoderSessionsEvents
    {

        /// <summary>
        /// The wrapper whose Raise method receives each translated event.
        /// </summary>
        private AxTranscoderSessions parent;

        public AxTranscoderSessionsEventMulticaster(AxTranscoderSessions parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// COM calls this on the sink; it wraps the argument in an args object and forwards it,
        /// using the parent control as sender.
        /// </summary>
        public virtual void AvailabilityChanged(EvleDex.TranscoderSessions sessions)
        {
            _ITranscoderSessionsEvents_AvailabilityChangedEvent e = new _ITranscoderSessionsEvents_AvailabilityChangedEvent(sessions);
            this.parent.RaiseOnAvailabilityChanged(this.parent, e);
        }
    }

    /// <summary>
    /// Adds no members beyond AxHost; it only creates the detector COM object and holds a typed
    /// reference to it.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{b43e8129-8f17-4f3d-8812-b1a700fc0398}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxBVIPDeviceDetectorClass : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// The cast target is the coclass type BVIPDeviceDetector rather than an interface type.
        /// </summary>
        private EvleDex.BVIPDeviceDetector ocx;

        public AxBVIPDeviceDetectorClass() :
                base("b43e8129-8f17-4f3d-8812-b1a700fc0398")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((EvleDex.BVIPDeviceDetector)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
    }

    [System.Windows.Forms.AxHost.ClsidAttribute("{97a8c4df-c915-4cd1-b7f6-40e1b3a59cc4}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("ConnectionStateChanged")]
    public class AxBVIPDeviceProxy : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Set by AttachInterfaces and used by CreateSink as the event source, so both depend on
        /// the cast succeeding.
        /// </summary>
        private EvleDex.IDeviceProxy ocx;

        private AxBVIPDeviceProxyEventMulticaster eventMulticaster;

        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxBVIPDeviceProxy() :
                base("97a8c4df-c915-4cd1-b7f6-40e1b3a59cc4")
        {
        }

        /// <summary>
        /// Browsable(false) also hides Info from the property grid, whereas ConnectionState below
        /// stays visible in the grid but is still not serialized.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual EvleDex.IDeviceInfo Info
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Info", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Info;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual EvleDex.ConnectResultEnum ConnectionState
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConnectionState", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ConnectionState;
            }
        }

        /// <summary>
        /// Write-only: the wrapper defines no getter, so the value cannot be read back through it;
        /// the setter throws with PropertySet when ocx is null.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual int DefaultTimeout
        {
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DefaultTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DefaultTimeout = value;
            }
        }

        /// <summary>
        /// Returns the object COM hands back on each read; the wrapper adds no caching or null
        /// handling of its own.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual EvleDex.IMediaDatabase MediaDatabase
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaDatabase", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MediaDatabase;
            }
        }

        /// <summary>
        /// This and the following collection getters (audio inputs, relays, alarm inputs and the
        /// outputs) each make a fresh COM call per read.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual EvleDex.VideoInputs VideoInputs
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoInputs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoInputs;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual EvleDex.AudioInputs AudioInputs
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioInputs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioInputs;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual EvleDex.Relays Relays
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Relays", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Relays;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual EvleDex.AlarmInputs AlarmInputs
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AlarmInputs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AlarmInputs;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual EvleDex.AudioOutputs AudioOutputs
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioOutputs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioOutputs;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual EvleDex.VideoOutputs VideoOutputs
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoOutputs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoOutputs;
            }
        }

        /// <summary>
        /// Typed as object here, so callers cast the returned command processor themselves.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual object CommandProcessor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommandProcessor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CommandProcessor;
            }
        }

        /// <summary>
        /// Current alarm state as COM reports it at read time; AlarmStateChanged pushes the same
        /// enum when it changes.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual EvleDex.AlarmStateEnum AlarmState
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AlarmState", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AlarmState;
            }
        }

        /// <summary>
        /// One event per callback on _IDeviceProxyEvents; the multicaster raises each one through
        /// its RaiseOn method.
        /// </summary>
        public event _IDeviceProxyEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

        public event _IDeviceProxyEvents_DeviceEventReceivedEventHandler DeviceEventReceived;

        public event _IDeviceProxyEvents_ConfigurationChangedEventHandler ConfigurationChanged;

        public event _IDeviceProxyEvents_AlarmStateChangedEventHandler AlarmStateChanged;

        /// <summary>
        /// Takes the interface identifier as a string and returns whatever object COM supplies; the
        /// caller casts it.
        /// </summary>
        public virtual object GetInterface(string uUID)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetInterface", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetInterface(uUID);
        }

        /// <summary>
        /// Acts only on the COM proxy; the event cookie held by this wrapper is not touched by this
        /// call.
        /// </summary>
        public virtual void Disconnect()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disconnect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disconnect();
        }

        /// <summary>
        /// Forwards without arguments; any resulting change in alarm state comes back through
        /// AlarmState or AlarmStateChanged.
        /// </summary>
        public virtual void AcknowledgeAlarm()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcknowledgeAlarm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AcknowledgeAlarm();
        }

        /// <summary>
        /// Needs ocx from AttachInterfaces; on failure the error is discarded and none of the four
        /// events fires.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxBVIPDeviceProxyEventMulticaster(this);
                // typeof(_IDeviceProxyEvents) picks the connection point that delivers all four
                // device callbacks to the multicaster.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IDeviceProxyEvents));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Any exception from Disconnect, or from a cookie never assigned, is caught so control
        /// teardown continues.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((EvleDex.IDeviceProxy)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Each RaiseOn method skips invocation when the event has no subscribers.
        /// </summary>
        internal void RaiseOnConnectionStateChanged(object sender, _IDeviceProxyEvents_ConnectionStateChangedEvent e)
        {
            if ((this.ConnectionStateChanged != null))
            {
                this.ConnectionStateChanged(sender, e);
            }
        }

        internal void RaiseOnDeviceEventReceived(object sender, _IDeviceProxyEvents_DeviceEventReceivedEvent e)
        {
            if ((this.DeviceEventReceived != null))
            {
                this.DeviceEventReceived(sender, e);
            }
        }

        internal void RaiseOnConfigurationChanged(object sender, _IDeviceProxyEvents_ConfigurationChangedEvent e)
        {
            if ((this.ConfigurationChanged != null))
            {
                this.ConfigurationChanged(sender, e);
            }
        }

        internal void RaiseOnAlarmStateChanged(object sender, _IDeviceProxyEvents_AlarmStateChangedEvent e)
        {
            if ((this.AlarmStateChanged != null))
            {
                this.AlarmStateChanged(sender, e);
            }
        }
    }

    /// <summary>
    /// Implements the device proxy's COM event interface and turns each callback into a .NET event
    /// on the parent.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxBVIPDeviceProxyEventMulticaster : EvleDex._IDeviceProxyEvents
    {

        /// <summary>
        /// The wrapper whose RaiseOn methods receive the translated callbacks.
        /// </summary>
        private AxBVIPDeviceProxy parent;

        public AxBVIPDeviceProxyEventMulticaster(AxBVIPDeviceProxy parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The COM pEventSource is kept inside the args, while the sender passed on becomes the
        /// parent wrapper.
        /// </summary>
        public virtual void ConnectionStateChanged(object pEventSource, EvleDex.ConnectResultEnum state)
        {
            _IDeviceProxyEvents_ConnectionStateChangedEvent e = new _IDeviceProxyEvents_ConnectionStateChangedEvent(pEventSource, state);
            this.parent.RaiseOnConnectionStateChanged(this.parent, e);
        }

        /// <summary>
        /// The BVIPDeviceEvent object from COM is passed through unchanged inside the args.
        /// </summary>
        public virtual void DeviceEventReceived(object pEventSource, EvleDex.BVIPDeviceEvent pEvent)
        {
            _IDeviceProxyEvents_DeviceEventReceivedEvent e = new _IDeviceProxyEvents_DeviceEventReceivedEvent(pEventSource, pEvent);
            this.parent.RaiseOnDeviceEventReceived(this.parent, e);
        }

        /// <summary>
        /// Forwards the configuration action reported by COM alongside its source.
        /// </summary>
        public virtual void ConfigurationChanged(object pEventSource, EvleDex.ConfigurationActionEnum action)
        {
            _IDeviceProxyEvents_ConfigurationChangedEvent e = new _IDeviceProxyEvents_ConfigurationChangedEvent(pEventSource, action);
            this.parent.RaiseOnConfigurationChanged(this.parent, e);
        }

        /// <summary>
        /// Carries the new alarm state; handlers can compare it with AlarmState.
        /// </summary>
        public virtual void AlarmStateChanged(object pEventSource, EvleDex.AlarmStateEnum alarmState)
        {
            _IDeviceProxyEvents_AlarmStateChangedEvent e = new _IDeviceProxyEvents_AlarmStateChangedEvent(pEventSource, alarmState);
            this.parent.RaiseOnAlarmStateChanged(this.parent, e);
        }
    }

    [System.Windows.Forms.AxHost.ClsidAttribute("{e3b40817-62a7-4086-b9ea-8235490631a8}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("StateChanged")]
    public class AxBVIPRelay : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Set by AttachInterfaces; CreateSink uses it as the event source.
        /// </summary>
        private EvleDex.IRelay ocx;

        private AxBVIPRelayEventMulticaster eventMulticaster;

        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxBVIPRelay() :
                base("e3b40817-62a7-4086-b9ea-8235490631a8")
        {
        }

        /// <summary>
        /// Named CtlName because Control already defines Name; this getter reads the COM property
        /// Name instead.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual string CtlName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Name;
            }
        }

        /// <summary>
        /// Reads the COM Enabled property, which is separate from the inherited Control.Enabled
        /// flag of the Windows Forms control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual bool CtlEnabled
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Enabled;
            }
        }

        public event _IRelayEvents_StateChangedEventHandler StateChanged;

        /// <summary>
        /// Queries COM on each call; StateChanged delivers the same bool when the relay changes.
        /// </summary>
        public virtual bool GetState()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetState();
        }

        /// <summary>
        /// The value goes to COM unchanged; any resulting change is reported through StateChanged.
        /// </summary>
        public virtual void SetState(bool state)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetState(state);
        }

        /// <summary>
        /// Builds the sink and connects it to _IRelayEvents; failures are discarded, leaving
        /// StateChanged unraised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxBVIPRelayEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IRelayEvents));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Catches every exception so teardown continues even if no cookie was created.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((EvleDex.IRelay)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Skips invocation when no handler is attached.
        /// </summary>
        internal void RaiseOnStateChanged(object sender, _IRelayEvents_StateChangedEvent e)
        {
            if ((this.StateChanged != null))
            {
                this.StateChanged(sender, e);
            }
        }
    }

    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxBVIPRelayEventMulticaster : EvleDex._IRelayEvents
    {

        private AxBVIPRelay parent;

        public AxBVIPRelayEventMulticaster(AxBVIPRelay parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Here pEventSource is typed IRelay rather than object; it travels in the args while the
        /// parent becomes the sender.
        /// </summary>
        public virtual void StateChanged(EvleDex.IRelay pEventSource, bool state)
        {
            _IRelayEvents_StateChangedEvent e = new _IRelayEvents_StateChangedEvent(pEventSource, state);
            this.parent.RaiseOnStateChanged(this.parent, e);
        }
    }

    [System.Windows.Forms.AxHost.ClsidAttribute("{3fd52b43-4597-4ae6-8181-cf3d25886608}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("StateChanged")]
    public class AxBVIPAlarmInput : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Set by AttachInterfaces; CreateSink uses it as the event source.
        /// </summary>
        private EvleDex.IAlarmInput ocx;

        private AxBVIPAlarmInputEventMulticaster eventMulticaster;

        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxBVIPAlarmInput() :
                base("3fd52b43-4597-4ae6-8181-cf3d25886608")
        {
        }

        /// <summary>
        /// Named CtlName because Control already defines Name; it reads the COM property Name.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual string CtlName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Name;
            }
        }

        /// <summary>
        /// Reported by COM; this wrapper does not consult it before forwarding SetState.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual bool IsControllable
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsControllable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsControllable;
            }
        }

        public event _IAlarmInputEvents_StateChangedEventHandler StateChanged;

        /// <summary>
        /// Queries COM on each call; StateChanged delivers the same bool when the input changes.
        /// </summary>
        public virtual bool GetState()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetState();
        }

        /// <summary>
        /// Forwarded unchanged to COM regardless of IsControllable.
        /// </summary>
        public virtual void SetState(bool state)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetState(state);
        }

        /// <summary>
        /// Connects the sink to _IAlarmInputEvents; failures are discarded, leaving StateChanged
        /// unraised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxBVIPAlarmInputEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IAlarmInputEvents));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Catches every exception so teardown continues even if no cookie was created.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((EvleDex.IAlarmInput)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Skips invocation when no handler is attached.
        /// </summary>
        internal void RaiseOnStateChanged(object sender, _IAlarmInputEvents_StateChangedEvent e)
        {
            if ((this.StateChanged != null))
            {
                this.StateChanged(sender, e);
            }
        }
    }

    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxBVIPAlarmInputEventMulticaster : EvleDex._IAlarmInputEvents
    {

        private AxBVIPAlarmInput parent;

        public AxBVIPAlarmInputEventMulticaster(AxBVIPAlarmInput parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The IAlarmInput source goes into the args while the parent wrapper becomes the sender.
        /// </summary>
        public virtual void StateChanged(EvleDex.IAlarmInput pEventSource, bool state)
        {
            _IAlarmInputEvents_StateChangedEvent e = new _IAlarmInputEvents_StateChangedEvent(pEventSource, state);
            this.parent.RaiseOnStateChanged(this.parent, e);
        }
    }

    [System.Windows.Forms.AxHost.ClsidAttribute("{b108cd56-7330-4003-b47f-db6d9c2ed9ff}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxBVIPAudioInput : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Null until AttachInterfaces casts GetOcx() to IAudioInput.
        /// </summary>
        private EvleDex.IAudioInput ocx;

        public AxBVIPAudioInput() :
                base("b108cd56-7330-4003-b47f-db6d9c2ed9ff")
        {
        }

        /// <summary>
        /// Unlike AxAudioSource.Stream this is typed IDataStream, and Browsable(false) hides it
        /// from the property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual EvleDex.IDataStream Stream
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stream", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Stream;
            }
        }

        /// <summary>
        /// Named CtlName because Control already defines Name; it reads the COM property Name.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual string CtlName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Name;
            }
        }

        /// <summary>
        /// A failed cast leaves ocx null, so Stream and CtlName then throw
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((EvleDex.IAudioInput)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
    }
}
