/*
 * Overview tab of the strategy provider details page, built from four non-null cards: ROI, trade
 * statistics, details and followers. It also offers an async command that navigates to the related
 * follower, with CanNavigateToRelatedFollower as a separate flag the view can bind to.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderOverviewTabViewModel : ITabViewModel, IDisposable
    {
        [NotNull] IStrategyProviderRoiCardViewModel RoiCardViewModel { get; }
        [NotNull] IStrategyProviderTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        [NotNull] IStrategyProviderDetailsCardViewModel DetailsCardViewModel { get; }
        [NotNull] IStrategyProviderFollowersCardViewModel FollowersCardViewModel { get; }
        [NotNull] IAsyncMobileCommand NavigateToRelatedFollowerCommand { get; }
        bool CanNavigateToRelatedFollower { get; }
    }
}
