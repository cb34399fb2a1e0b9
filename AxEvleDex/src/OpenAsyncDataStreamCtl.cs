/*
 * Hosts a COM data-stream control in Windows Forms and turns its DataStreamAvailable callback into
 * a .NET event. AttachInterfaces caches the control's interface in ocx. CreateSink then registers
 * a multicaster with the control's connection point. Each callback becomes an argument object and
 * goes back through the host's RaiseOnDataStreamAvailable to subscribers. The four stream methods
 * forward to ocx and throw InvalidActiveXStateException while it is null.
 */
namespace AxEvleDex
{
    using EvleDex;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Holds both arguments of one DataStreamAvailable callback as public fields, so handlers can
    /// reach the control's own sender as well as the stream.
    /// </summary>
    public class _IOpenAsyncDataStreamEvents_DataStreamAvailableEvent
    {
        public IDataStream pDataStream;
        public OpenAsyncDataStream pSender;

        public _IOpenAsyncDataStreamEvents_DataStreamAvailableEvent(OpenAsyncDataStream pSender, IDataStream pDataStream)
        {
            this.pSender = pSender;
            this.pDataStream = pDataStream;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxOpenAsyncDataStreamEventMulticaster : EvleDex._IOpenAsyncDataStreamEvents
    {
        private AxOpenAsyncDataStream parent;

        public AxOpenAsyncDataStreamEventMulticaster(AxOpenAsyncDataStream parent)
        {
            this.parent = parent;
        }

        public virtual void DataStreamAvailable(OpenAsyncDataStream pSender, IDataStream pDataStream)
        {
            _IOpenAsyncDataStreamEvents_DataStreamAvailableEvent dataStreamAvailableEvent = new _IOpenAsyncDataStreamEvents_DataStreamAvailableEvent(pSender, pDataStream);
            // The host, not pSender, becomes the event's sender, so handlers that need the COM
            // sender read it from the argument object.
            this.parent.RaiseOnDataStreamAvailable(this.parent, dataStreamAvailableEvent);
        }
    }

    [AxHost.ClsidAttribute("{fdca6584-8b30-4d8d-8aac-6752c0fc622c}"), DesignTimeVisible(true)]
    public class AxOpenAsyncDataStream : AxHost
    {
        private AxOpenAsyncDataStreamEventMulticaster eventMulticaster;
        private IOpenAsyncDataStream ocx;
        /// <summary>
        /// Created by CreateSink and used only by DetachSink to break the connection.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        public event _IOpenAsyncDataStreamEvents_DataStreamAvailableEventHandler DataStreamAvailable;

        public AxOpenAsyncDataStream() : base("fdca6584-8b30-4d8d-8aac-6752c0fc622c")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (IOpenAsyncDataStream) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxOpenAsyncDataStreamEventMulticaster(this);
                // Needs ocx to have been set by AttachInterfaces. If connecting fails, the
                // exception is discarded and DataStreamAvailable is never raised.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IOpenAsyncDataStreamEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // Exceptions while disconnecting are discarded, so teardown of the host carries
                // on.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnDataStreamAvailable(object sender, _IOpenAsyncDataStreamEvents_DataStreamAvailableEvent e)
        {
            // With no subscribers, the callback is dropped without notice.
            if (this.DataStreamAvailable != null)
            {
                this.DataStreamAvailable(sender, e);
            }
        }

        /// <summary>
        /// Returns whatever the control gives back, unchanged. The wrapper keeps no record of
        /// streams handed out or returned.
        /// </summary>
        public virtual IDataStream ForceGetDataStream()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ForceGetDataStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ForceGetDataStream();
        }

        public virtual void RequestDataStream()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RequestDataStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RequestDataStream();
        }

        public virtual void ReturnDataStream(IDataStream pDataStream)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReturnDataStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ReturnDataStream(pDataStream);
        }

        /// <summary>
        /// Shares the null-ocx guard of ForceGetDataStream and differs only in which control method
        /// it calls.
        /// </summary>
        public virtual IDataStream TryGetDataStream()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("TryGetDataStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.TryGetDataStream();
        }
    }
}
