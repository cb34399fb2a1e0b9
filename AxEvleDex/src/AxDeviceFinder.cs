/*
 * Hosts the DeviceFinder ActiveX control in Windows Forms and turns its COM callbacks into .NET
 * events. AxHost creates the control from the CLSID. AttachInterfaces then casts it to
 * IDeviceFinder2 and stores it in ocx, and CreateSink registers an AxDeviceFinderEventMulticaster
 * on the control's _IDeviceFinderEvents connection point. Every property and method checks ocx and
 * forwards the call to the control. When the control fires DeviceDetected or DeviceRemoved, the
 * multicaster wraps the IDeviceInfo in an event object and calls the matching internal Raise
 * method, which invokes the public event with the wrapper as sender.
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
    ///      Wrapper class for the ActiveX control DeviceFinder
    /// </summary>
    [AxHost.ClsidAttribute(@"{254bd68f-534e-4df8-ae86-88737a69eea5}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("DeviceDetected")]
    public class AxDeviceFinder : AxHost
    {
        /// <summary>
        /// Typed reference to the hosted control. It stays null until AttachInterfaces casts it
        /// successfully, and every member below throws InvalidActiveXStateException while it is
        /// null.
        /// </summary>
        private EvleDex.IDeviceFinder2 ocx = null;
        /// <summary>
        /// Sink object created in CreateSink and held by the wrapper alongside the cookie.
        /// </summary>
        private AxDeviceFinderEventMulticaster eventMulticaster = null;
        /// <summary>
        /// Connection handle set by CreateSink and used by DetachSink to disconnect; it stays null
        /// if CreateSink failed or has not run.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie = null;

        /// <summary>
        /// Passes the same CLSID as the ClsidAttribute above; AxHost creates the control from this
        /// string, so the two must match.
        /// </summary>
        public AxDeviceFinder() : 
                base("254bd68f-534e-4df8-ae86-88737a69eea5")
        {
        }


#region "Properties"
        /// <summary>
        /// Browsable(false) hides the collection from the property grid, and Hidden keeps the
        /// designer from writing it into generated code. The DispId matches the control's dispatch
        /// id for the property.
        /// </summary>
        [Browsable(false)]
        [DispId(3)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.DeviceInfos DeviceInfos
        {
            get
            {
                // Guard shared by every member: with no attached control there is nothing to
                // forward to, so the call fails with the member name and kind of access instead of
                // a NullReferenceException.
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DeviceInfos", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns whatever collection object the control hands back; the wrapper neither
                // copies nor caches it.
                return this.ocx.DeviceInfos;
            }
        }
        
        [DispId(4)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsDetecting
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IsDetecting", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Read-only here and read from the control on every access, so it reflects the
                // latest StartDetect or StopDetect call.
                return this.ocx.IsDetecting;
            }
        }

        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EnableDuplicateIP
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableDuplicateIP", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableDuplicateIP;
            }
            // The setter reports PropertySet in its exception, so a failed write can be told apart
            // from a failed read.
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableDuplicateIP", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableDuplicateIP = value;
            }
        }

        [DispId(6)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.DiscoveryModeEnum DiscoveryMode
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DiscoveryMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DiscoveryMode;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DiscoveryMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The enum value is forwarded as is; the wrapper does no range check.
                this.ocx.DiscoveryMode = value;
            }
        }
#endregion

#region "Methods"
        /// <summary>
        /// Same as calling StartDetect(0): forwards a timeout of 0 to the control.
        /// </summary>
        public virtual void StartDetect()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartDetect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartDetect(0);
        }
        
        /// <summary>
        /// timeout is passed through unchecked, so negative or large values reach the control
        /// unchanged.
        /// </summary>
        public virtual void StartDetect(int timeout)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartDetect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartDetect(timeout);
        }
        
        public virtual void StopDetect()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StopDetect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopDetect();
        }
        
        /// <summary>
        /// progID goes to the control exactly as given, null or empty included.
        /// </summary>
        public virtual void AddProgIDFilter(string progID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AddProgIDFilter", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddProgIDFilter(progID);
        }
        
        public virtual void ClearProgIDFilter()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ClearProgIDFilter", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearProgIDFilter();
        }
#endregion

#region "Events"
        /// <summary>
        /// Raised through RaiseOnDeviceDetected with this wrapper as sender.
        /// </summary>
        public event _IDeviceFinderEvents_DeviceDetectedEventHandler DeviceDetected;
        public event _IDeviceFinderEvents_DeviceRemovedEventHandler DeviceRemoved;
#endregion

        /// <summary>
        /// Creates the connections with the underlying activeX control.
        /// </summary>
        protected override void CreateSink()
        {
            // Any exception here is swallowed: cookie stays null and the events never fire, but
            // the host keeps running.
            try
            {
                // Create an event-listener for this instance.
                this.eventMulticaster = new AxDeviceFinderEventMulticaster(this);

                // Request a connection point from the ActiveX control.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(EvleDex._IDeviceFinderEvents));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// If cookie is null, the resulting NullReferenceException is caught along with any COM
        /// error, so teardown goes on.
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
                // A failed cast or GetOcx error is swallowed, so ocx stays null and later member
                // calls throw InvalidActiveXStateException.
                this.ocx = (EvleDex.IDeviceFinder2)this.GetOcx();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The null check skips raising when no handler is attached. The sender is whatever the
        /// multicaster passes, which is the wrapper.
        /// </summary>
        internal void RaiseOnDeviceDetected(object sender, _IDeviceFinderEvents_DeviceDetectedEvent e)
        {
            if ((this.DeviceDetected != null))
            {
                this.DeviceDetected(sender, e);
            }
        }
        
        internal void RaiseOnDeviceRemoved(object sender, _IDeviceFinderEvents_DeviceRemovedEvent e)
        {
            if ((this.DeviceRemoved != null))
            {
                this.DeviceRemoved(sender, e);
            }
        }
    }


    /// <summary>
    /// Event data for DeviceDetected. It holds the COM IDeviceInfo in a public field and is not
    /// derived from EventArgs.
    /// </summary>
    public class _IDeviceFinderEvents_DeviceDetectedEvent
    {
        public EvleDex.IDeviceInfo pDeviceInfo;

        public _IDeviceFinderEvents_DeviceDetectedEvent(EvleDex.IDeviceInfo pDeviceInfo)
        {
            this.pDeviceInfo = pDeviceInfo;
        }
    }
    
    public class _IDeviceFinderEvents_DeviceRemovedEvent
    {
        public EvleDex.IDeviceInfo pDeviceInfo;

        public _IDeviceFinderEvents_DeviceRemovedEvent(EvleDex.IDeviceInfo pDeviceInfo)
        {
            this.pDeviceInfo = pDeviceInfo;
        }
    }
    
    /// <summary>
    /// ClassInterface None exposes only _IDeviceFinderEvents to COM, so the control sees just the
    /// event interface it calls back on.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxDeviceFinderEventMulticaster : EvleDex._IDeviceFinderEvents
    {

        /// <summary>
        /// AxOCX Control that this object is receiving events for.
        /// </summary>
        private AxDeviceFinder parent;

        public AxDeviceFinderEventMulticaster(AxDeviceFinder parent)
        {
            this.parent = parent;
        }


        /// <summary>
        /// Called by the control through the connection point. It wraps the argument and raises the
        /// parent's event with the parent as sender.
        /// </summary>
        public virtual void DeviceDetected(EvleDex.IDeviceInfo pDeviceInfo)
        {
            _IDeviceFinderEvents_DeviceDetectedEvent e = new _IDeviceFinderEvents_DeviceDetectedEvent(pDeviceInfo);

            this.parent.RaiseOnDeviceDetected(parent, e);
        }
        
        public virtual void DeviceRemoved(EvleDex.IDeviceInfo pDeviceInfo)
        {
            _IDeviceFinderEvents_DeviceRemovedEvent e = new _IDeviceFinderEvents_DeviceRemovedEvent(pDeviceInfo);

            this.parent.RaiseOnDeviceRemoved(parent, e);
        }
    }
}
