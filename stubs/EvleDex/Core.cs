// Stand-in for the video SDK's Core coclass (EvleDex.CoreClass), compiled into Interop.EvleDex on
// Linux in place of the ComImport declaration, which Mono can't create (no COM). The core's state is
// global to the process, as the SDK's is: its load balancing switch, and its statistics, which hold
// no samples because the stand-in decodes no video, but for the count of decoders: one for each video
// output channel that shows a stream.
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
        /// A statistic without samples: the count is 0 (the decoder count: the channels that show a
        /// stream) and there is no average.
        /// </summary>
        private sealed class Statistic : IStatistic
        {
            public Statistic(string name)
            {
                Name = name;
            }

            public string Name { get; }
            public StatisticTypeEnum StatisticType => StatisticTypeEnum.steUnknown;
            public object SampleCount => Name == "core.decoder.video.totalNumDecoderInstances" ? (ulong)VideoOutputChannelStandIn.Sessions : 0UL;
            public object Avg => null;

            public void Reset()
            {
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
