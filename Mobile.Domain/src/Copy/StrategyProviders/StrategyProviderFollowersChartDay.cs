/*
 * Holds one chart point: a date and the followers count for it, both fixed at construction.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowersChartDay : IStrategyProviderFollowersChartDay
    {
        public StrategyProviderFollowersChartDay(DateTime date, int followersCount)
        {
            Date = date;
            FollowersCount = followersCount;
        }

        public DateTime Date { get; }
        public int FollowersCount { get; }
    }
}
