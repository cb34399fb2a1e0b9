using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    [AxHost.ClsidAttribute("{e339cda8-8175-44a7-9436-b05458751139}")]
    [DesignTimeVisible(true)]
    public class AxTime64 : AxHost
    {
        private EvleDex.ITime64 ocx;

        private AxTime64EventMulticaster eventMulticaster;

        private AxHost.ConnectionPointCookie cookie;

        public AxTime64()
            : base("e339cda8-8175-44a7-9436-b05458751139")
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual DateTime UTC
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UTC", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.UTC;
            }
            set
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UTC", AxHost.ActiveXInvokeKind.PropertySet);
                }

                ocx.UTC = value;
            }
        }

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxTime64EventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._ITime64Events));
            }
            catch (Exception)
            {
            }
        }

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

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.ITime64)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxTime64EventMulticaster : EvleDex._ITime64Events
    {
        private AxTime64 parent;

        public AxTime64EventMulticaster(AxTime64 parent)
        {
            this.parent = parent;
        }
    }
}
