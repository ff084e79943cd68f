/*
 * Declares a strategy provider's follower counts, current and all-time, plus the followers chart.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderFollowersStatistic
    {
        int ActiveFollowersCount { get; }
        int AllTimeActiveFollowersCount { get; }
        IStrategyProviderFollowersChart Chart { get; }
    }
}
