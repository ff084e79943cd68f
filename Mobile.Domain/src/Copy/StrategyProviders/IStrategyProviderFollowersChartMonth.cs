using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    /// <summary>One month of a provider's followers chart.</summary>
    public interface IStrategyProviderFollowersChartMonth
    {
        DateTime Month { get; }
        int AverageFollowersCount { get; }
    }
}
