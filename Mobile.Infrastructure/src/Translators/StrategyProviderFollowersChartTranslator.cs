/*
 * Converts the follower-statistics and follower-chart responses into one domain statistic. The
 * current follower count is the sum of active live and active demo followers, and the all-time
 * count is passed through. Each chart point becomes a day entry holding its millisecond timestamp
 * as a DateTime and its live plus demo count.
 */
using System.Linq;
using Mobile.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Translators
{
    [Export(InstanceKind.Singleton, typeof(IStrategyProviderFollowersChartTranslator))]
    public class StrategyProviderFollowersChartTranslator : IStrategyProviderFollowersChartTranslator
    {
        public IStrategyProviderFollowersStatistic ToDomain(ProtoJMGetProviderFollowersStatsRes protoFollowersStatistic,
            ProtoJMGetFollowersChartRes protoFollowersChart)
        {
            // Adds live and demo followers, so 12 live and 30 demo give 42.
            var result = protoFollowersStatistic.ActiveLiveFollowersCount +
                         protoFollowersStatistic.ActiveDemoFollowersCount;
            var allTimeCount = protoFollowersStatistic.AllTimeActiveFollowersCount;
            var chart = ToDomain(protoFollowersChart);

            return new StrategyProviderFollowersStatistic(result, allTimeCount, chart);
        }

        /// <summary>
        /// Builds chart days in the order of the response's FollowersChart. The result is exposed
        /// as a read-only list.
        /// </summary>
        private IStrategyProviderFollowersChart ToDomain(ProtoJMGetFollowersChartRes response) =>
            new StrategyProviderFollowerChart(response.FollowersChart
                .Select(protoFollowersChart =>
                    new StrategyProviderFollowersChartDay(
                        protoFollowersChart.Timestamp.GetDateTimeFromMilliseconds(),
                        protoFollowersChart.LiveFollowersCount + protoFollowersChart.DemoFollowersCount))
                .Cast<IStrategyProviderFollowersChartDay>().ToList().AsReadOnly());
    }
}
