/*
 * Followers card of the overview tab with a loading flag. The active and all-time counts, the
 * formatted live following funds in USD and the chart view model are all nullable, so bindings
 * must handle missing values.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderFollowersCardViewModel : IViewModel, IDisposable
    {
        bool IsLoading { get; }
        long? ActiveFollowersCount { get; }
        long? AllTimeFollowersCount { get; }
        [CanBeNull] string LiveFollowingFundsInUsdFormatted { get; }
        [CanBeNull] IStrategyProviderFollowersChartViewModel FollowersChartViewModel { get; }
    }
}
