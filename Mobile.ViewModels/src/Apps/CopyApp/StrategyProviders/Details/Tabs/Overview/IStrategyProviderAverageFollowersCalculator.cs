/*
 * Derives per-month average follower points for the last three months from a provider's followers
 * chart and its details. Both inputs must be non-null, and the returned sequence and its items are
 * never null.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderAverageFollowersCalculator
    {
        [ItemNotNull, NotNull]
        IEnumerable<IStrategyProviderFollowersChartMonth> GetAverageFollowersForLastThreeMonth([NotNull] IStrategyProviderFollowersChart strategyProviderFollowersChart,
                                                                                                      [NotNull] IStrategyProviderDetails strategyProviderDetails);
    }
}
