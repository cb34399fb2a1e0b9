/*
 * Hosts a COM device-detection control and exposes its three callbacks as .NET events. Detect and
 * CancelDetect start and stop detection, and SetDeviceDiscoveryMode and SetEnableDuplicateIPAddr
 * pass options. All of them forward to the cached ocx interface and throw
 * InvalidActiveXStateException until AttachInterfaces has set it. Results arrive through a
 * multicaster registered by CreateSink. DeviceDetected carries the device's values separately,
 * DeviceDetected2 carries one IDeviceInfo object, and DeviceRemoved carries an address and its
 * type. Each callback is wrapped in an argument object and raised on the host.
 */
namespace AxEvleDex
{
    using EvleDex;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class _IOpenDeviceDetectEvents_DeviceDetected2Event
    {
        public IDeviceInfo pValue;

        public _IOpenDeviceDetectEvents_DeviceDetected2Event(IDeviceInfo pValue)
        {
            this.pValue = pValue;
        }
    }

    /// <summary>
    /// Bundles the eight values of one DeviceDetected callback as public fields. The fields are
    /// declared in a different order from the constructor's parameters, so match them by name, not
    /// by position.
    /// </summary>
    public class _IOpenDeviceDetectEvents_DeviceDetectedEvent
    {
        public string description;
        public DeviceSubtypeEnum deviceSubType;
        public DeviceTypeEnum deviceType;
        /// <summary>
        /// Reaches handlers as the raw int from the control; no bit of it is interpreted here.
        /// </summary>
        public int flags;
        public string iPAddress;
        public string macAddress;
        public string name;
        public string progID;

        public _IOpenDeviceDetectEvents_DeviceDetectedEvent(string macAddress, string iPAddress, string progID, string name, string description, DeviceTypeEnum deviceType, DeviceSubtypeEnum deviceSubType, int flags)
        {
            this.macAddress = macAddress;
            this.iPAddress = iPAddress;
            this.progID = progID;
            this.name = name;
            this.description = description;
            this.deviceType = deviceType;
            this.deviceSubType = deviceSubType;
            this.flags = flags;
        }
    }

    /// <summary>
    /// Carries only the address string and its AddressTypeEnum, none of the name, type or progID
    /// fields of a detection event.
    /// </summary>
    public class _IOpenDeviceDetectEvents_DeviceRemovedEvent
    {
        public AddressTypeEnum addressType;
        public string deviceAddress;

        public _IOpenDeviceDetectEvents_DeviceRemovedEvent(string deviceAddress, AddressTypeEnum addressType)
        {
            this.deviceAddress = deviceAddress;
            this.addressType = addressType;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None makes COM see this class only through the event interface it
    /// implements, which is the interface the connection point calls.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxOpenDeviceDetectEventMulticaster : EvleDex._IOpenDeviceDetectEvents
    {
        private AxOpenDeviceDetect parent;

        public AxOpenDeviceDetectEventMulticaster(AxOpenDeviceDetect parent)
        {
            this.parent = parent;
        }

        public virtual void DeviceDetected(string macAddress, string iPAddress, string progID, string name, string description, DeviceTypeEnum deviceType, DeviceSubtypeEnum deviceSubType, int flags)
        {
            _IOpenDeviceDetectEvents_DeviceDetectedEvent deviceDetectedEvent = new _IOpenDeviceDetectEvents_DeviceDetectedEvent(macAddress, iPAddress, progID, name, description, deviceType, deviceSubType, flags);
            // Every callback here passes the host as sender and the control's values inside the
            // argument object.
            this.parent.RaiseOnDeviceDetected(this.parent, deviceDetectedEvent);
        }

        public virtual void DeviceDetected2(IDeviceInfo pValue)
        {
            _IOpenDeviceDetectEvents_DeviceDetected2Event deviceDetected2Event = new _IOpenDeviceDetectEvents_DeviceDetected2Event(pValue);
            this.parent.RaiseOnDeviceDetected2(this.parent, deviceDetected2Event);
        }

        public virtual void DeviceRemoved(string deviceAddress, AddressTypeEnum addressType)
        {
            _IOpenDeviceDetectEvents_DeviceRemovedEvent deviceRemovedEvent = new _IOpenDeviceDetectEvents_DeviceRemovedEvent(deviceAddress, addressType);
            this.parent.RaiseOnDeviceRemoved(this.parent, deviceRemovedEvent);
        }
    }

    [DesignTimeVisible(true), AxHost.ClsidAttribute("{6e9ce7dc-2d66-42fb-96b1-fc7c1528fb67}")]
    public class AxOpenDeviceDetect : AxHost
    {
        private AxOpenDeviceDetectEventMulticaster eventMulticaster;
        /// <summary>
        /// Null until AttachInterfaces succeeds; each public method checks it before forwarding.
        /// </summary>
        private EvleDex.IOpenDeviceDetect ocx;
        private AxHost.ConnectionPointCookie cookie;

        public event _IOpenDeviceDetectEvents_DeviceDetected2EventHandler DeviceDetected2;

        public event _IOpenDeviceDetectEvents_DeviceDetectedEventHandler DeviceDetected;

        public event _IOpenDeviceDetectEvents_DeviceRemovedEventHandler DeviceRemoved;

        public AxOpenDeviceDetect() : base("6e9ce7dc-2d66-42fb-96b1-fc7c1528fb67")
        {
        }

        public virtual void CancelDetect()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CancelDetect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CancelDetect();
        }

        /// <summary>
        /// Returns nothing. Within this wrapper, devices reach callers only as DeviceDetected,
        /// DeviceDetected2 and DeviceRemoved events, and those need the sink connected by
        /// CreateSink.
        /// </summary>
        public virtual void Detect()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Detect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Detect();
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (EvleDex.IOpenDeviceDetect) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxOpenDeviceDetectEventMulticaster(this);
                // Needs ocx to be set already. On failure the exception is discarded and none of
                // the three events fire.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IOpenDeviceDetectEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // Disconnect errors are discarded, so teardown carries on.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each raise method drops the callback when no handler is attached. Otherwise it calls the
        /// handlers synchronously on the thread that delivered the callback.
        /// </summary>
        internal void RaiseOnDeviceDetected(object sender, _IOpenDeviceDetectEvents_DeviceDetectedEvent e)
        {
            if (this.DeviceDetected != null)
            {
                this.DeviceDetected(sender, e);
            }
        }

        internal void RaiseOnDeviceDetected2(object sender, _IOpenDeviceDetectEvents_DeviceDetected2Event e)
        {
            if (this.DeviceDetected2 != null)
            {
                this.DeviceDetected2(sender, e);
            }
        }

        internal void RaiseOnDeviceRemoved(object sender, _IOpenDeviceDetectEvents_DeviceRemovedEvent e)
        {
            if (this.DeviceRemoved != null)
            {
                this.DeviceRemoved(sender, e);
            }
        }

        /// <summary>
        /// The mode value is passed through unchanged; the wrapper checks no range.
        /// </summary>
        public virtual void SetDeviceDiscoveryMode(DiscoveryModeEnum mode)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetDeviceDiscoveryMode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDeviceDiscoveryMode(mode);
        }

        public virtual void SetEnableDuplicateIPAddr(bool enable)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetEnableDuplicateIPAddr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetEnableDuplicateIPAddr(enable);
        }
    }
}
