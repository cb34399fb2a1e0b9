using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    [AxHost.ClsidAttribute("{b1fa1c85-b9a1-44e4-8634-c6c7aed4206a}")]
    [DesignTimeVisible(true)]
    public class AxSearchResult : AxHost
    {
        private EvleDex.ISearchResult ocx;

        private AxSearchResultEventMulticaster eventMulticaster;

        private AxHost.ConnectionPointCookie cookie;

        public AxSearchResult()
            : base("b1fa1c85-b9a1-44e4-8634-c6c7aed4206a")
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
        public virtual EvleDex.EventTypeEnum EventType
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EventType", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.EventType;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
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
        [DispId(5)]
        public virtual string CtlText
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlText", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.Text;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual int AlgorithmID
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AlgorithmID", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.AlgorithmID;
            }
        }

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxSearchResultEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._ISearchResultEvents));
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
                ocx = (EvleDex.ISearchResult)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxSearchResultEventMulticaster : EvleDex._ISearchResultEvents
    {
        private AxSearchResult parent;

        public AxSearchResultEventMulticaster(AxSearchResult parent)
        {
            this.parent = parent;
        }
    }
}
