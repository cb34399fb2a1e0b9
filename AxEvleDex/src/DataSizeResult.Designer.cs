using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    [AxHost.ClsidAttribute("{7627a0e2-3dd4-4167-9a43-89e892ee17a1}")]
    [DesignTimeVisible(true)]
    public class AxDataSizeResult : AxHost
    {
        private EvleDex.IDataSizeResult ocx;

        private AxDataSizeResultEventMulticaster eventMulticaster;

        private AxHost.ConnectionPointCookie cookie;

        public AxDataSizeResult()
            : base("7627a0e2-3dd4-4167-9a43-89e892ee17a1")
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual EvleDex.Time64 StartTime
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StartTime", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.StartTime;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual EvleDex.Time64 EndTime
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EndTime", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.EndTime;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual int TrackID
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TrackID", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.TrackID;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual int DataSize
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DataSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.DataSize;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual EvleDex.MitaLiaHresultEnum ResultCode
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ResultCode", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.ResultCode;
            }
        }

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxDataSizeResultEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IDataSizeResultEvents));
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
                ocx = (EvleDex.IDataSizeResult)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxDataSizeResultEventMulticaster : EvleDex._IDataSizeResultEvents
    {
        private AxDataSizeResult parent;

        public AxDataSizeResultEventMulticaster(AxDataSizeResult parent)
        {
            this.parent = parent;
        }
    }
}
