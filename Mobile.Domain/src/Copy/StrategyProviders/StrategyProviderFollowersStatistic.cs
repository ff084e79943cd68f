/*
 * Holds a strategy provider's follower statistic as an immutable value: current active followers,
 * all-time active followers and the chart. All three are stored exactly as passed, so a null chart
 * is kept as null.
 */
namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowersStatistic : IStrategyProviderFollowersStatistic
    {
        public StrategyProviderFollowersStatistic(int activeFollowersCount, int allTimeActiveFollowersCount, IStrategyProviderFollowersChart chart)
        {
            ActiveFollowersCount = activeFollowersCount;
            AllTimeActiveFollowersCount = allTimeActiveFollowersCount;
            Chart = chart;
        }

        public int ActiveFollowersCount { get; }
        public int AllTimeActiveFollowersCount { get; }
        public IStrategyProviderFollowersChart Chart { get; }
    }
}
