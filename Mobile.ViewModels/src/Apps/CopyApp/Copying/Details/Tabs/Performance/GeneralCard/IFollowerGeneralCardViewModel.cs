/*
 * Read-only follower figures for the performance tab's general card. Leverage and AllTimeRoi are
 * nullable, so views must handle missing values. Equity and EquityStopLoss arrive as strings.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Base;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard
{
    public interface IFollowerGeneralCardViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        string FollowerDepositCurrency { get; }
        long TraderLogin { get; }
        decimal? Leverage { get; }
        decimal? AllTimeRoi { get; }
        string Equity { get; }
        string EquityStopLoss { get; }
        FollowerStatus FollowerStatus { get; }
        bool IsCollateralOver { get; }
        string FollowerStatusDescription { get; }
    }
}
