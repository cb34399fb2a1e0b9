// Stand-in for the video SDK's Core coclass (EvleDex.CoreClass), compiled into Interop.EvleDex on
// Linux in place of the ComImport declaration, which Mono can't create (no COM). The core's state is
// global to the process, as the SDK's is: its load balancing switch, and its statistics. Of these only
// the count of decoders (one for each video output channel that shows a stream) and the counts of
// received and rendered frames hold samples: both count the frames of Rendering since either of them
// was last Reset, as the stand-in's channels render every frame they receive. It decodes no video, so
// no frame is aborted or fails.
using System.Collections.Generic;

namespace EvleDex
{
    public class CoreClass : Core
    {
        private static readonly Dictionary<string, Statistic> statistics = new Dictionary<string, Statistic>();
        private static readonly LoadBalancing loadBalancing = new LoadBalancing();

        public IStatistic GetStatisticsValue(string Name)
        {
            lock (statistics)
            {
                if (!statistics.TryGetValue(Name, out Statistic statistic))
                    statistics[Name] = statistic = new Statistic(Name);
                return statistic;
            }
        }

        public ILoadBalancingConfiguration LoadBalancingConfiguration => loadBalancing;

        void ICore.Startup() => throw StandIn.Absent();
        void ICore.Shutdown(bool Synchronous) => throw StandIn.Absent();
        IStatistics ICore.GetAllStatisticsValues() => throw StandIn.Absent();
        void ICore.GlobalStatisticsReset() => throw StandIn.Absent();

        private sealed class LoadBalancing : ILoadBalancingConfiguration
        {
            public bool Enabled { get; set; } = true;
        }

        /// <summary>
        /// A statistic whose count is that of the channels that show a stream (decoders), of the
        /// frames rendered since the last Reset of a frame count (received and rendered frames), or
        /// 0; there is no average.
        /// </summary>
        private sealed class Statistic : IStatistic
        {
            private static ulong framesStart;

            public Statistic(string name)
            {
                Name = name;
            }

            public string Name { get; }
            public StatisticTypeEnum StatisticType => StatisticTypeEnum.steUnknown;
            public object Avg => null;

            public object SampleCount
            {
                get
                {
                    switch (Name)
                    {
                        case "core.decoder.video.totalNumDecoderInstances": return (ulong)Rendering.Sessions;
                        case "global.mediastream.video.nbReceivedFrames":
                        case "global.mediastream.video.nbRenderJobs": return Rendering.Frames - framesStart;
                        default: return 0UL;
                    }
                }
            }

            public void Reset()
            {
                if (Name == "global.mediastream.video.nbReceivedFrames" || Name == "global.mediastream.video.nbRenderJobs")
                    framesStart = Rendering.Frames;
            }

            string IStatistic.Units => throw StandIn.Absent();
            string IStatistic.Description => throw StandIn.Absent();
            object IStatistic.Min => throw StandIn.Absent();
            object IStatistic.Max => throw StandIn.Absent();
            object IStatistic.Var => throw StandIn.Absent();
            object IStatistic.StdDev => throw StandIn.Absent();
            object IStatistic.CurrentArray => throw StandIn.Absent();
            object IStatistic.SnapshotArray => throw StandIn.Absent();
            void IStatistic.Refresh() => throw StandIn.Absent();
        }
    }
}
