/*
 * Hosts the DeviceProxy ActiveX control in Windows Forms, exposing its device sub-objects, its
 * connection and alarm state, and four event kinds. AxHost creates the control from the CLSID.
 * AttachInterfaces stores it as IDeviceProxy in ocx, and CreateSink attaches an
 * AxDeviceProxyEventMulticaster to the _IDeviceProxyEvents connection point. Properties and
 * methods check ocx and forward to the control. Callbacks go from the control into the
 * multicaster, which packs the arguments into an event object and calls the parent's internal
 * Raise method; that method fires the public event with the wrapper as sender. DetachSink closes
 * the connection on teardown.
 */
namespace AxEvleDex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.ComponentModel.Design.Serialization;
    using System.Security.Permissions;


    /// <summary>
    ///      Wrapper class for the ActiveX control DeviceProxy
    /// </summary>
    [AxHost.ClsidAttribute(@"{2e02c436-11aa-48f8-a2b5-e332eb365725}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("ConnectionStateChanged")]
    public class AxDeviceProxy : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; each member below throws
        /// InvalidActiveXStateException while it is null.
        /// </summary>
        private EvleDex.IDeviceProxy ocx = null;
        /// <summary>
        /// Event sink made in CreateSink and held here together with the cookie for the life of the
        /// connection.
        /// </summary>
        private AxDeviceProxyEventMulticaster eventMulticaster = null;
        /// <summary>
        /// Connection-point handle set by CreateSink and used by DetachSink; it stays null if
        /// CreateSink failed.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie = null;

        /// <summary>
        /// Uses the same CLSID as the ClsidAttribute; AxHost creates the control from this string.
        /// </summary>
        public AxDeviceProxy() : 
                base("2e02c436-11aa-48f8-a2b5-e332eb365725")
        {
        }

#region "Properties"
        /// <summary>
        /// Returns the control's IDeviceInfo object directly, not wrapped in AxDeviceInfo.
        /// </summary>
        [Browsable(false)]
        [DispId(3)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.IDeviceInfo Info
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Info", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Info;
            }
        }
        
        /// <summary>
        /// Read from the control on each access. The ConnectionStateChanged event carries a value
        /// of the same enum type.
        /// </summary>
        [DispId(4)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.ConnectResultEnum ConnectionState
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ConnectionState", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ConnectionState;
            }
        }
        
        /// <summary>
        /// Write-only: there is no getter, so the current value cannot be read back through this
        /// wrapper.
        /// </summary>
        [Browsable(false)]
        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DefaultTimeout
        {
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DefaultTimeout", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // value goes to the control unchecked; the wrapper rejects neither zero nor
                // negative timeouts.
                this.ocx.DefaultTimeout = value;
            }
        }
        
        /// <summary>
        /// The getters from here through VideoOutputs each hand back the control's own COM object,
        /// not a copy or a wrapper.
        /// </summary>
        [Browsable(false)]
        [DispId(6)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.IMediaDatabase MediaDatabase
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MediaDatabase", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MediaDatabase;
            }
        }
        
        [Browsable(false)]
        [DispId(7)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.VideoInputs VideoInputs
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoInputs", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoInputs;
            }
        }
        
        [Browsable(false)]
        [DispId(8)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.AudioInputs AudioInputs
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AudioInputs", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioInputs;
            }
        }
        
        [Browsable(false)]
        [DispId(9)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.Relays Relays
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Relays", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Relays;
            }
        }
        
        [Browsable(false)]
        [DispId(10)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.AlarmInputs AlarmInputs
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AlarmInputs", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AlarmInputs;
            }
        }
        
        [Browsable(false)]
        [DispId(11)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.AudioOutputs AudioOutputs
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AudioOutputs", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioOutputs;
            }
        }

        [Browsable(false)]
        [DispId(12)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.VideoOutputs VideoOutputs
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoOutputs", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoOutputs;
            }
        }
        
        /// <summary>
        /// Typed as object, so callers must cast the returned COM object themselves.
        /// </summary>
        [DispId(13)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CommandProcessor
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CommandProcessor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CommandProcessor;
            }
        }

        /// <summary>
        /// Same enum type as the alarmState field of AlarmStateChanged event data.
        /// </summary>
        [DispId(14)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.AlarmStateEnum AlarmState
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AlarmState", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AlarmState;
            }
        }
#endregion

#region "Methods"
        /// <summary>
        /// uUID is passed as a string with no format check, and the result is an untyped COM object
        /// that the caller must cast.
        /// </summary>
        public virtual object GetInterface(string uUID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetInterface", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetInterface(uUID);
        }
        
        /// <summary>
        /// Forwarded to the control only. It does not touch the event sink, which stays connected
        /// until DetachSink runs.
        /// </summary>
        public virtual void Disconnect()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Disconnect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disconnect();
        }
        
        /// <summary>
        /// Forwarded with no arguments; the wrapper keeps no alarm state of its own, so read
        /// AlarmState for the current value.
        /// </summary>
        public virtual void AcknowledgeAlarm()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AcknowledgeAlarm", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AcknowledgeAlarm();
        }
#endregion

#region "Events"
        /// <summary>
        /// Each event below is fired by one Raise method, which the multicaster method of the same
        /// name calls.
        /// </summary>
        public event _IDeviceProxyEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
        public event _IDeviceProxyEvents_DeviceEventReceivedEventHandler DeviceEventReceived;
        public event _IDeviceProxyEvents_ConfigurationChangedEventHandler ConfigurationChanged;
        public event _IDeviceProxyEvents_AlarmStateChangedEventHandler AlarmStateChanged;
#endregion

        /// <summary>
        /// Creates the connections with the underlying activeX control.
        /// </summary>
        protected override void CreateSink()
        {
            // Exceptions are swallowed: if the connection point cannot be set up, cookie stays
            // null and none of the four events fire.
            try
            {
                // Create an event-listener for this instance.
                this.eventMulticaster = new AxDeviceProxyEventMulticaster(this);

                // Request a connection point from the ActiveX control.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(EvleDex._IDeviceProxyEvents));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Any exception, including one from a null cookie, is caught so control teardown
        /// continues.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // Disconnect from the ActiveX control's connection point.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // A failed cast is swallowed, leaving ocx null, so members then throw
                // InvalidActiveXStateException.
                this.ocx = (EvleDex.IDeviceProxy)this.GetOcx();
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Handlers run only when at least one is attached; the sender is the wrapper supplied by
        /// the multicaster.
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
    /// The event data classes below copy the callback arguments into public fields. pEventSource is
    /// the source object the control passed in, separate from the wrapper used as sender.
    /// </summary>
    public class _IDeviceProxyEvents_ConnectionStateChangedEvent
    {
        public object pEventSource;
        
        public EvleDex.ConnectResultEnum state;

        public _IDeviceProxyEvents_ConnectionStateChangedEvent(object pEventSource, EvleDex.ConnectResultEnum state)
        {
            this.pEventSource = pEventSource;
            this.state = state;
        }
    }
    
    /// <summary>
    /// Carries the device event object exactly as the control passed it to the callback.
    /// </summary>
    public class _IDeviceProxyEvents_DeviceEventReceivedEvent
    {
        public object pEventSource;
        
        public EvleDex.BVIPDeviceEvent pEvent;

        public _IDeviceProxyEvents_DeviceEventReceivedEvent(object pEventSource, EvleDex.BVIPDeviceEvent pEvent)
        {
            this.pEventSource = pEventSource;
            this.pEvent = pEvent;
        }
    }
    
    public class _IDeviceProxyEvents_ConfigurationChangedEvent
    {
        public object pEventSource;
        
        public EvleDex.ConfigurationActionEnum action;

        public _IDeviceProxyEvents_ConfigurationChangedEvent(object pEventSource, EvleDex.ConfigurationActionEnum action)
        {
            this.pEventSource = pEventSource;
            this.action = action;
        }
    }
    
    public class _IDeviceProxyEvents_AlarmStateChangedEvent
    {
        public object pEventSource;
        
        public EvleDex.AlarmStateEnum alarmState;

        public _IDeviceProxyEvents_AlarmStateChangedEvent(object pEventSource, EvleDex.AlarmStateEnum alarmState)
        {
            this.pEventSource = pEventSource;
            this.alarmState = alarmState;
        }
    }
   
    /// <summary>
    /// ClassInterface None makes COM see only _IDeviceProxyEvents on this sink.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxDeviceProxyEventMulticaster : EvleDex._IDeviceProxyEvents
    {

        /// <summary>
        /// AxOCX Control that this object is receiving events for.
        /// </summary>
        private AxDeviceProxy parent;

        /// <summary>
        /// Stores the wrapper so every callback can be routed back to it.
        /// </summary>
        public AxDeviceProxyEventMulticaster(AxDeviceProxy parent)
        {
            this.parent = parent;
        }


        /// <summary>
        /// Each callback builds a fresh event object and forwards it. pEventSource stays in the
        /// event data, while the sender becomes the parent wrapper.
        /// </summary>
        public virtual void ConnectionStateChanged(object pEventSource, EvleDex.ConnectResultEnum state)
        {
            _IDeviceProxyEvents_ConnectionStateChangedEvent e = new _IDeviceProxyEvents_ConnectionStateChangedEvent(pEventSource, state);

            this.parent.RaiseOnConnectionStateChanged(parent, e);
        }
        
        public virtual void DeviceEventReceived(object pEventSource, EvleDex.BVIPDeviceEvent pEvent)
        {
            _IDeviceProxyEvents_DeviceEventReceivedEvent e = new _IDeviceProxyEvents_DeviceEventReceivedEvent(pEventSource, pEvent);

            this.parent.RaiseOnDeviceEventReceived(parent, e);
        }
        
        public virtual void ConfigurationChanged(object pEventSource, EvleDex.ConfigurationActionEnum action)
        {
            _IDeviceProxyEvents_ConfigurationChangedEvent e = new _IDeviceProxyEvents_ConfigurationChangedEvent(pEventSource, action);

            this.parent.RaiseOnConfigurationChanged(parent, e);
        }
        
        /// <summary>
        /// Follows the same pattern, carrying the AlarmStateEnum value the control reports.
        /// </summary>
        public virtual void AlarmStateChanged(object pEventSource, EvleDex.AlarmStateEnum alarmState)
        {
            _IDeviceProxyEvents_AlarmStateChangedEvent e = new _IDeviceProxyEvents_AlarmStateChangedEvent(pEventSource, alarmState);

            this.parent.RaiseOnAlarmStateChanged(parent, e);
        }
    }
}
