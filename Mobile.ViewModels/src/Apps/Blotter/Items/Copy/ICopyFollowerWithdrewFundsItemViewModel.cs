/*
 * Blotter item view model for a copy follower withdrawing funds. It exposes a details navigation
 * command, the item and follower environments, ROI points with an all-time rate, the investor
 * nickname, and the withdrawal amount and total live invested funds as text.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Account;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public interface ICopyFollowerWithdrewFundsItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        INavigationCommand ShowDetailsCommand { get; }

        EnvironmentType EnvironmentType { get; }
        EnvironmentType FollowerEnvironmentType { get; }
        IReadOnlyList<Roi> Rois { get; }
        decimal AllTimeTwroiRate { get; }
        string InvestorNickname { get; }
        string WithdrawalAmount { get; }
        string TotalLiveInvestedFunds { get; }
    }
}
