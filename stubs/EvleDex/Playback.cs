// Stand-in for the video SDK's PlaybackController coclass (EvleDex.PlaybackControllerClass) and its
// Time64 values, compiled into Interop.EvleDex on Linux in place of the ComImport declaration, which
// Mono can't create (no COM). Why: the SDK's native replay engine is not in the tree. It plays no
// video: the display time is the time sought last (at first, the time the controller was made),
// and a speed set by Play (or 0, paused, after a Step) is reported through PlaybackSpeed.
using System;

namespace EvleDex
{
    public class PlaybackControllerClass : PlaybackController
    {
        private DateTime displayTime = DateTime.UtcNow;

        public event _IPlaybackControllerEvents_PlaybackTimeEventHandler PlaybackTime;
        public event _IPlaybackControllerEvents_PlaybackSpeedEventHandler PlaybackSpeed;

        public void Play(int Rate)
        {
            StandIn.Later(() => PlaybackSpeed?.Invoke(Rate));
        }

        public void Step(IDataStream pStream, int Frames)
        {
            Play(0);
        }

        public void Seek(Time64 pSeekTime)
        {
            displayTime = pSeekTime.UTC;
        }

        public Time64 GetCurrentDisplayTime() => new Time64StandIn { UTC = displayTime };

        bool IPlaybackController.SmoothReverseEnabled { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        string IPlaybackController.Name { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        IMediaSessions IPlaybackController.MediaSessions => throw StandIn.Absent();
        int IPlaybackController.OverlapIndex { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        void IPlaybackController.SeekIFrame(Time64 pSeekTime) => throw StandIn.Absent();
    }

    internal sealed class Time64StandIn : Time64
    {
        public DateTime UTC { get; set; }
    }
}
