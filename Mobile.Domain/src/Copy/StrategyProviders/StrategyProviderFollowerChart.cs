/*
 * Wraps a list of followers chart days and keeps the given list reference, so later changes to a
 * mutable list show through Days.
 */
using System.Collections.Generic;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowerChart : IStrategyProviderFollowersChart
    {
        public StrategyProviderFollowerChart(IReadOnlyList<IStrategyProviderFollowersChartDay> days)
        {
            Days = days;
        }

        public IReadOnlyList<IStrategyProviderFollowersChartDay> Days { get; }
    }
}
