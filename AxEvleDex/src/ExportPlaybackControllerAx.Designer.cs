using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    [AxHost.ClsidAttribute("{8c6fcc77-e1dd-40d8-81c9-bbe4121af72a}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("PlaybackTime")]
    public class AxExportPlaybackController : AxHost
    {
        private EvleDex.IPlaybackController ocx;

        private AxExportPlaybackControllerEventMulticaster eventMulticaster;

        private AxHost.ConnectionPointCookie cookie;

        public AxExportPlaybackController()
            : base("8c6fcc77-e1dd-40d8-81c9-bbe4121af72a")
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual bool SmoothReverseEnabled
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SmoothReverseEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.SmoothReverseEnabled;
            }
            set
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SmoothReverseEnabled", AxHost.ActiveXInvokeKind.PropertySet);
                }

                ocx.SmoothReverseEnabled = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual string CtlName
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlName", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.Name;
            }
            set
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlName", AxHost.ActiveXInvokeKind.PropertySet);
                }

                ocx.Name = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(8)]
        public virtual EvleDex.IMediaSessions MediaSessions
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaSessions", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.MediaSessions;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(9)]
        public virtual int OverlapIndex
        {
            get
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OverlapIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }

                return ocx.OverlapIndex;
            }
            set
            {
                if ((object)ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OverlapIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }

                ocx.OverlapIndex = value;
            }
        }

        public event _IPlaybackControllerEvents_PlaybackTimeEventHandler PlaybackTime;

        public event _IPlaybackControllerEvents_PlaybackSpeedEventHandler PlaybackSpeed;

        public virtual void Play(int rate)
        {
            if ((object)ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Play", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.Play(rate);
        }

        public virtual void Seek(EvleDex.Time64 pSeekTime)
        {
            if ((object)ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Seek", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.Seek(pSeekTime);
        }

        public virtual void SeekIFrame(EvleDex.Time64 pSeekTime)
        {
            if ((object)ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SeekIFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.SeekIFrame(pSeekTime);
        }

        public virtual void Step(EvleDex.IDataStream pDataStream, int frames)
        {
            if ((object)ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Step", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.Step(pDataStream, frames);
        }

        public virtual EvleDex.Time64 GetCurrentDisplayTime()
        {
            if ((object)ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetCurrentDisplayTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            return ocx.GetCurrentDisplayTime();
        }

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxExportPlaybackControllerEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IPlaybackControllerEvents));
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
                ocx = (EvleDex.IPlaybackController)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnPlaybackTime(object sender, _IPlaybackControllerEvents_PlaybackTimeEvent e)
        {
            if (this.PlaybackTime != null) { this.PlaybackTime(sender, e); }
        }

        internal void RaiseOnPlaybackSpeed(object sender, _IPlaybackControllerEvents_PlaybackSpeedEvent e)
        {
            if (this.PlaybackSpeed != null) { this.PlaybackSpeed(sender, e); }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxExportPlaybackControllerEventMulticaster : EvleDex._IPlaybackControllerEvents
    {
        private AxExportPlaybackController parent;

        public AxExportPlaybackControllerEventMulticaster(AxExportPlaybackController parent)
        {
            this.parent = parent;
        }

        public virtual void PlaybackTime(EvleDex.Time64 pCurrentPlaybackTime)
        {
            _IPlaybackControllerEvents_PlaybackTimeEvent e = new _IPlaybackControllerEvents_PlaybackTimeEvent(pCurrentPlaybackTime);

            parent.RaiseOnPlaybackTime(parent, e);
        }

        public virtual void PlaybackSpeed(int rate)
        {
            _IPlaybackControllerEvents_PlaybackSpeedEvent e = new _IPlaybackControllerEvents_PlaybackSpeedEvent(rate);

            parent.RaiseOnPlaybackSpeed(parent, e);
        }
    }
}
