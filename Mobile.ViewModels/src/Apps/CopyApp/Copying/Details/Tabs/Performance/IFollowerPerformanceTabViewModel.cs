/*
 * Composes the performance tab from four card view models: general, ROI, trade statistics and
 * strategy provider details. It adds a command to open the related strategy provider, paired with
 * a flag telling whether that navigation is possible.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Analytic;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance
{
    public interface IFollowerPerformanceTabViewModel : ITabViewModel, IAnalyticIdProvider, IDisposable
    {
        IFollowerGeneralCardViewModel GeneralCardViewModel { get; }
        IFollowerRoiCardViewModel RoiCardViewModel { get; }
        IFollowerTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        /// <summary>
        /// This card type comes from the strategy provider details overview namespace and is reused
        /// here.
        /// </summary>
        IStrategyProviderDetailsCardViewModel StrategyProviderDetailsCardViewModel { get; }
        IMobileCommand NavigateToRelatedStrategyProviderCommand { get; }
        bool CanNavigateToRelatedStrategyProvider { get; }
    }
}
