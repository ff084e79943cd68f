using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    /// <summary>One day of a provider's followers chart: live and demo followers together.</summary>
    public interface IStrategyProviderFollowersChartDay
    {
        DateTime Date { get; }
        int FollowersCount { get; }
    }
}
