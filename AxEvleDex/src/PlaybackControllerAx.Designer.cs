using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    [AxHost.ClsidAttribute("{5727d50f-340d-4a67-890b-e218ec0ef413}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("PlaybackTime")]
    public class AxPlaybackController : AxHost
    {
        private EvleDex.IPlaybackController ocx;

        private AxPlaybackControllerEventMulticaster eventMulticaster;

        private AxHost.ConnectionPointCookie cookie;

        public AxPlaybackController()
            : base("5727d50f-340d-4a67-890b-e218ec0ef413")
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
                eventMulticaster = new AxPlaybackControllerEventMulticaster(this);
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

    public class _IPlaybackControllerEvents_PlaybackTimeEvent
    {
        public EvleDex.Time64 pCurrentPlaybackTime;

        public _IPlaybackControllerEvents_PlaybackTimeEvent(EvleDex.Time64 pCurrentPlaybackTime)
        {
            this.pCurrentPlaybackTime = pCurrentPlaybackTime;
        }
    }

    public class _IPlaybackControllerEvents_PlaybackSpeedEvent
    {
        public int rate;

        public _IPlaybackControllerEvents_PlaybackSpeedEvent(int rate)
        {
            this.rate = rate;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxPlaybackControllerEventMulticaster : EvleDex._IPlaybackControllerEvents
    {
        private AxPlaybackController parent;

        public AxPlaybackControllerEventMulticaster(AxPlaybackController parent)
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
