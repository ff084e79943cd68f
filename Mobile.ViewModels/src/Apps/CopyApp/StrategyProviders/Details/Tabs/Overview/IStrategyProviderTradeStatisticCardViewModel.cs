/*
 * Trade statistics card of the overview tab: it wraps a copy trade statistic view model and a
 * command that changes the period the statistics cover.
 */
using Core.Binding.Core;
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderTradeStatisticCardViewModel : IViewModel, IDisposable
    {
        [NotNull] ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }

        [NotNull]
        Core.Binding.Core.IMobileCommand ChangeStatisticPeriodCommand { get; }
    }
}
