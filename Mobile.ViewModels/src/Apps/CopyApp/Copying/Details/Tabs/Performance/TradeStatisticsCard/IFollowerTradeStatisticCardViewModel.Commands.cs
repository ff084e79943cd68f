/*
 * Adds the command that changes the statistics period to the partial trade statistics card
 * interface.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard
{
    public partial interface IFollowerTradeStatisticCardViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        IMobileCommand ChangeStatisticPeriodCommand { get; }
    }
}
