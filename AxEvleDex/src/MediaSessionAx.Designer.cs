using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    [AxHost.ClsidAttribute("{f2e0522a-68b3-4b4f-b87e-506561cf2fc9}")]
    [DesignTimeVisible(true)]
    [DefaultProperty("SessionID")]
    public class AxMediaSession : AxHost
    {
        private EvleDex.IMediaSession ocx;

        private AxMediaSessionEventMulticaster eventMulticaster;

        private AxHost.ConnectionPointCookie cookie;

        public AxMediaSession()
            : base("f2e0522a-68b3-4b4f-b87e-506561cf2fc9")
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0)]
        public virtual string SessionID
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SessionID", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.SessionID;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual string SourceURL
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SourceURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.SourceURL;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual string SinkURL
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SinkURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.SinkURL;
            }
        }

        public virtual EvleDex.IDataStream GetVideoStream()
        {
            if ((object)ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            return ocx.GetVideoStream();
        }

        public virtual EvleDex.IDataStream GetAudioStream()
        {
            if ((object)ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            return ocx.GetAudioStream();
        }

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxMediaSessionEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IMediaSessionEvents));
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
                ocx = (EvleDex.IMediaSession)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxMediaSessionEventMulticaster : EvleDex._IMediaSessionEvents
    {
        private AxMediaSession parent;

        public AxMediaSessionEventMulticaster(AxMediaSession parent)
        {
            this.parent = parent;
        }
    }
}
