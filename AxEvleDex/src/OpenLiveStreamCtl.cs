/*
 * Hosts three COM live-stream controls in Windows Forms, each under its own class id, and turns
 * their callbacks into .NET events. Every host caches the control's interface in ocx during
 * AttachInterfaces, connects a multicaster in CreateSink and disconnects it in DetachSink. Each
 * callback becomes an argument object, raised on the host with the host as sender.
 * AxOpenLiveStream and AxOpenLiveStream2 share the same streaming methods and read-only properties
 * through IOpenLiveStream2. They listen to different event interfaces, delivering IOpenMediaItems
 * and IOpenStreamItems respectively. AxOpenLiveStream3 exposes only the ExclusiveROI value and its
 * event.
 */
namespace AxEvleDex
{
    using EvleDex;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Keeps the control's own sender, typed as object, next to the arrived items. The host's event
    /// uses the wrapper as sender, so pSender keeps the originating object reachable.
    /// </summary>
    public class _IOpenLiveStreamEvents_NewItemsArrivedEvent
    {
        public IOpenMediaItems pItems;
        public object pSender;

        public _IOpenLiveStreamEvents_NewItemsArrivedEvent(object pSender, IOpenMediaItems pItems)
        {
            this.pSender = pSender;
            this.pItems = pItems;
        }
    }

    /// <summary>
    /// Each multicaster holds its host, so every COM callback can be turned into the host's event.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxOpenLiveStreamEventMulticaster : EvleDex._IOpenLiveStreamEvents
    {
        private AxOpenLiveStream parent;

        public AxOpenLiveStreamEventMulticaster(AxOpenLiveStream parent)
        {
            this.parent = parent;
        }

        public virtual void NewItemsArrived(object pSender, IOpenMediaItems pItems)
        {
            _IOpenLiveStreamEvents_NewItemsArrivedEvent newItemsArrivedEvent = new _IOpenLiveStreamEvents_NewItemsArrivedEvent(pSender, pItems);
            this.parent.RaiseOnNewItemsArrived(this.parent, newItemsArrivedEvent);
        }
    }

    [AxHost.ClsidAttribute("{51b4c703-ca9a-4052-80c1-8e59dbc16dd3}"), DesignTimeVisible(true)]
    public class AxOpenLiveStream : AxHost
    {
        private AxOpenLiveStreamEventMulticaster eventMulticaster;
        /// <summary>
        /// The control must implement IOpenLiveStream2 for the cast in AttachInterfaces to succeed.
        /// Otherwise ocx stays null and every member below throws InvalidActiveXStateException.
        /// </summary>
        private IOpenLiveStream2 ocx;
        private AxHost.ConnectionPointCookie cookie;

        public event _IOpenLiveStreamEvents_NewItemsArrivedEventHandler NewItemsArrived;

        public AxOpenLiveStream() : base("51b4c703-ca9a-4052-80c1-8e59dbc16dd3")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (IOpenLiveStream2) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxOpenLiveStreamEventMulticaster(this);
                // Subscribes to _IOpenLiveStreamEvents, so this host raises NewItemsArrived and
                // never NewStreamItemsArrived.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IOpenLiveStreamEvents));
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

        internal void RaiseOnNewItemsArrived(object sender, _IOpenLiveStreamEvents_NewItemsArrivedEvent e)
        {
            // With no subscribers, the arriving items are dropped.
            if (this.NewItemsArrived != null)
            {
                this.NewItemsArrived(sender, e);
            }
        }

        /// <summary>
        /// RequestKeyItem, StartStreaming and StopStreaming are plain forwards with no return
        /// value. The wrapper keeps no streaming state of its own, so it neither enforces nor
        /// tracks the order in which they are called.
        /// </summary>
        public virtual void RequestKeyItem()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RequestKeyItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RequestKeyItem();
        }

        public virtual void StartStreaming()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartStreaming();
        }

        public virtual void StopStreaming()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StopStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopStreaming();
        }

        /// <summary>
        /// The DispId matches the control's member. Hiding the property from designer serialization
        /// keeps its value out of generated form code, so it is always read live from the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x60010003)]
        public virtual Guid LogicalType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("LogicalType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Read from the control on each access; nothing is cached.
                return this.ocx.LogicalType;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x60010005)]
        public virtual string SourceID
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SourceID", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Read from the control on each access; the string is neither cached nor checked.
                return this.ocx.SourceID;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x60010004)]
        public virtual string StreamURL
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StreamURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StreamURL;
            }
        }
    }

    /// <summary>
    /// Holds both arguments of one NewStreamItemsArrived callback, with the stream items in place
    /// of media items.
    /// </summary>
    public class _IOpenLiveStreamEvents2_NewStreamItemsArrivedEvent
    {
        public IOpenStreamItems pItems;
        public object pSender;

        public _IOpenLiveStreamEvents2_NewStreamItemsArrivedEvent(object pSender, IOpenStreamItems pItems)
        {
            this.pSender = pSender;
            this.pItems = pItems;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxOpenLiveStream2EventMulticaster : EvleDex._IOpenLiveStreamEvents2
    {
        private AxOpenLiveStream2 parent;

        public AxOpenLiveStream2EventMulticaster(AxOpenLiveStream2 parent)
        {
            this.parent = parent;
        }

        public virtual void NewStreamItemsArrived(object pSender, IOpenStreamItems pItems)
        {
            _IOpenLiveStreamEvents2_NewStreamItemsArrivedEvent newStreamItemsArrivedEvent = new _IOpenLiveStreamEvents2_NewStreamItemsArrivedEvent(pSender, pItems);
            // As with the other hosts, the wrapper is the sender and the COM sender stays in the
            // argument object.
            this.parent.RaiseOnNewStreamItemsArrived(this.parent, newStreamItemsArrivedEvent);
        }
    }

    [DesignTimeVisible(true), AxHost.ClsidAttribute("{c16c2af7-93bc-4da1-9ded-606ce1a7fd4a}")]
    public class AxOpenLiveStream2 : AxHost
    {
        private AxOpenLiveStream2EventMulticaster eventMulticaster;
        /// <summary>
        /// Same interface type as the ocx of AxOpenLiveStream. The two hosts differ in class id and
        /// in the event interface they subscribe to.
        /// </summary>
        private IOpenLiveStream2 ocx;
        private AxHost.ConnectionPointCookie cookie;

        public event _IOpenLiveStreamEvents2_NewStreamItemsArrivedEventHandler NewStreamItemsArrived;

        public AxOpenLiveStream2() : base("c16c2af7-93bc-4da1-9ded-606ce1a7fd4a")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (IOpenLiveStream2) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxOpenLiveStream2EventMulticaster(this);
                // Subscribes to _IOpenLiveStreamEvents2, which delivers IOpenStreamItems instead
                // of IOpenMediaItems.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IOpenLiveStreamEvents2));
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

        internal void RaiseOnNewStreamItemsArrived(object sender, _IOpenLiveStreamEvents2_NewStreamItemsArrivedEvent e)
        {
            // With no subscribers, the arriving items are dropped.
            if (this.NewStreamItemsArrived != null)
            {
                this.NewStreamItemsArrived(sender, e);
            }
        }

        /// <summary>
        /// This member and the ones after it behave exactly like their counterparts on
        /// AxOpenLiveStream.
        /// </summary>
        public virtual void RequestKeyItem()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RequestKeyItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RequestKeyItem();
        }

        public virtual void StartStreaming()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartStreaming();
        }

        public virtual void StopStreaming()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StopStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopStreaming();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x60010003)]
        public virtual Guid LogicalType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("LogicalType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LogicalType;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x60010005)]
        public virtual string SourceID
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SourceID", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SourceID;
            }
        }

        [DispId(0x60010004), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string StreamURL
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StreamURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StreamURL;
            }
        }
    }

    /// <summary>
    /// Holds the control's sender and the bool passed with one ExclusiveROI callback.
    /// </summary>
    public class _IOpenLiveStreamEvents3_ExclusiveROIEvent
    {
        public object pSender;
        public bool value;

        public _IOpenLiveStreamEvents3_ExclusiveROIEvent(object pSender, bool value)
        {
            this.pSender = pSender;
            this.value = value;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxOpenLiveStream3EventMulticaster : EvleDex._IOpenLiveStreamEvents3
    {
        private AxOpenLiveStream3 parent;

        public AxOpenLiveStream3EventMulticaster(AxOpenLiveStream3 parent)
        {
            this.parent = parent;
        }

        public virtual void ExclusiveROI(object pSender, bool value)
        {
            _IOpenLiveStreamEvents3_ExclusiveROIEvent exclusiveROIEvent = new _IOpenLiveStreamEvents3_ExclusiveROIEvent(pSender, value);
            // The host's event is named ExclusiveROIEvent because the property ExclusiveROI
            // already uses that name on the same class.
            this.parent.RaiseOnExclusiveROIEvent(this.parent, exclusiveROIEvent);
        }
    }

    [DesignTimeVisible(true), AxHost.ClsidAttribute("{624a32a1-0ea0-43c7-979f-acf0bbbccb97}")]
    public class AxOpenLiveStream3 : AxHost
    {
        private AxOpenLiveStream3EventMulticaster eventMulticaster;
        /// <summary>
        /// Used only to read ExclusiveROI. The streaming methods of the other two hosts are not
        /// exposed here.
        /// </summary>
        private IOpenLiveStream3 ocx;
        private AxHost.ConnectionPointCookie cookie;

        public event _IOpenLiveStreamEvents3_ExclusiveROIEventHandler ExclusiveROIEvent;

        public AxOpenLiveStream3() : base("624a32a1-0ea0-43c7-979f-acf0bbbccb97")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (IOpenLiveStream3) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxOpenLiveStream3EventMulticaster(this);
                // If connecting fails, the exception is discarded and ExclusiveROIEvent never
                // fires.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IOpenLiveStreamEvents3));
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

        internal void RaiseOnExclusiveROIEvent(object sender, _IOpenLiveStreamEvents3_ExclusiveROIEvent e)
        {
            if (this.ExclusiveROIEvent != null)
            {
                this.ExclusiveROIEvent(sender, e);
            }
        }

        /// <summary>
        /// Read-only here. Changes are seen through ExclusiveROIEvent, whose value field carries
        /// the bool passed by the callback.
        /// </summary>
        [DispId(0x60010000), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ExclusiveROI
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ExclusiveROI", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExclusiveROI;
            }
        }
    }
}
