// Stand-in for the video outputs of a device behind the video SDK's device proxies (EvleDex),
// compiled into Interop.EvleDex on Linux. Why: the SDK's native COM server is not in the tree, and
// real decoders are not rebuilt. A stand-in device has one video output for each screen of this
// machine, each with 16 channels and the N x N layouts for N = 1 to 4 (layout ID N, "Single" or
// "NxN", N * N cameos); the layout set reads back as set, and a channel holds the session of the
// stream connected to it, with Connection / Disconnection events. No video is shown, but a channel
// that shows a stream counts as rendering it at 25 frames a second (Rendering), for the statistics.
using System;
using System.Windows.Forms;

namespace EvleDex
{
    internal sealed class VideoOutputsStandIn : ListStandIn<IVideoOutput>, VideoOutputs
    {
        public VideoOutputsStandIn()
        {
            for (int i = 1; i <= Screen.AllScreens.Length; i++)
                Add(new VideoOutputStandIn());
        }
    }

    internal sealed class VideoOutputStandIn : VideoOutput
    {
        private readonly VideoOutputChannelsStandIn channels = new VideoOutputChannelsStandIn();
        private IDisplayLayout layout;

        public VideoOutputStandIn()
        {
            SupportedLayouts = new IDisplayLayout[4];
            for (int n = 1; n <= SupportedLayouts.Length; n++)
                SupportedLayouts[n - 1] = new DisplayLayoutStandIn(n, n == 1 ? "Single" : n + "x" + n, n * n);
            layout = SupportedLayouts[0];
            for (short i = 1; i <= 16; i++)
                channels.Add(new VideoOutputChannelStandIn(i));
        }

        public event _IVideoOutputEvents_NameUpdatedEventHandler NameUpdated;

        public IDisplayLayout[] SupportedLayouts { get; }
        public IVideoOutputChannels Channels => channels;

        public IDisplayConfiguration GetDisplayConfiguration() => new DisplayConfigurationStandIn { Layout = layout };

        /// <summary>
        /// Takes the configuration's layout, which must be one of the supported layouts.
        /// </summary>
        public void SetDisplayConfiguration(IDisplayConfiguration pDisplayConfiguration)
        {
            IDisplayLayout wanted = pDisplayConfiguration.Layout;
            layout = Array.Find(SupportedLayouts, l => wanted != null && l.LayoutID == wanted.LayoutID);
            if (layout == null)
                throw new ArgumentException("The layout is not supported by the video output.");
        }

        string IVideoOutput.Name => throw StandIn.Absent();
    }

    internal sealed class DisplayLayoutStandIn : DisplayLayout
    {
        public DisplayLayoutStandIn(int layoutID, string description, int cameoCount)
        {
            LayoutID = layoutID;
            Description = description;
            CameoCount = cameoCount;
        }

        public int LayoutID { get; }
        public string Description { get; }
        public int CameoCount { get; }
    }

    internal sealed class DisplayConfigurationStandIn : IDisplayConfiguration
    {
        public IDisplayLayout Layout { get; set; }
    }

    internal sealed class VideoOutputChannelsStandIn : ListStandIn<IVideoOutputChannel>, IVideoOutputChannels
    {
    }

    internal sealed class VideoOutputChannelStandIn : VideoOutputChannel
    {
        public VideoOutputChannelStandIn(short index)
        {
            Index = index;
        }

        public event _IVideoOutputChannelEvents_ConnectionEventHandler Connection;
        public event _IVideoOutputChannelEvents_DisconnectionEventHandler Disconnection;

        public short Index { get; }
        public IMediaSession MediaSession { get; private set; }

        /// <summary>
        /// Shows the stream (a stream of a stand-in device) in a new session, in place of any
        /// earlier one.
        /// </summary>
        public void ConnectTo(object pVideoSource, AudioChannelFlags Flags)
        {
            DataStreamStandIn stream = pVideoSource as DataStreamStandIn;
            if (stream == null)
                throw new ArgumentException("The source is not a stream of the video SDK.", nameof(pVideoSource));
            if (MediaSession == null)
                Rendering.Change(1);
            IMediaSession session = MediaSession = new MediaSessionStandIn(stream);
            StandIn.Later(() => Connection?.Invoke(session));
        }

        public void Disconnect()
        {
            IMediaSession session = MediaSession;
            MediaSession = null;
            if (session != null)
            {
                Rendering.Change(-1);
                StandIn.Later(() => Disconnection?.Invoke(session, 0));
            }
        }

        string IVideoOutputChannel.Name => throw StandIn.Absent();
        bool IVideoOutputChannel.IsDecoder => throw StandIn.Absent();
    }

    /// <summary>
    /// What the channels of all stand-in devices render: each one that shows a stream receives and
    /// renders 25 frames a second. It decodes nothing, so no frame is aborted or fails.
    /// </summary>
    internal static class Rendering
    {
        private const int FramesPerSecond = 25;
        private static readonly object mutex = new object();
        private static int sessions;
        private static double frames;
        private static DateTime since = DateTime.UtcNow;

        /// <summary>
        /// The channels that show a stream.
        /// </summary>
        internal static int Sessions
        {
            get { lock (mutex) return sessions; }
        }

        /// <summary>
        /// The whole frames rendered since the process started.
        /// </summary>
        internal static ulong Frames
        {
            get { lock (mutex) { Advance(); return (ulong)frames; } }
        }

        internal static void Change(int delta)
        {
            lock (mutex)
            {
                Advance();
                sessions += delta;
            }
        }

        private static void Advance()
        {
            DateTime now = DateTime.UtcNow;
            frames += sessions * FramesPerSecond * (now - since).TotalSeconds;
            since = now;
        }
    }
}
