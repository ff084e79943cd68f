/*
 * Holds one monthly chart point: a month date and an integer average followers count, both fixed
 * at construction.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowersChartMonth : IStrategyProviderFollowersChartMonth
    {
        public StrategyProviderFollowersChartMonth(DateTime month, int averageFollowersCount)
        {
            Month = month;
            AverageFollowersCount = averageFollowersCount;
        }

        public DateTime Month { get; }
        public int AverageFollowersCount { get; }
    }
}
