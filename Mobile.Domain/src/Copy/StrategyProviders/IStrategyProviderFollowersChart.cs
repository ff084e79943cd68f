/*
 * Declares a followers chart as a read-only list of daily points.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderFollowersChart
    {
        IReadOnlyList<IStrategyProviderFollowersChartDay> Days { get; }
    }
}
