/*
 * Blotter item view model for a copy follower adding funds. It exposes a details navigation
 * command, the environments of the item and of the follower, ROI points with an all-time rate, the
 * investor nickname, and the added amount and total live invested funds as text.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Account;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public interface ICopyFollowerAddedFundsItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        INavigationCommand ShowDetailsCommand { get; }

        EnvironmentType EnvironmentType { get; }
        EnvironmentType FollowerEnvironmentType { get; }
        IReadOnlyList<Roi> Rois { get; }
        decimal AllTimeTwroiRate { get; }
        string InvestorNickname { get; }
        string AdditionalInvestment { get; }
        string TotalLiveInvestedFunds { get; }
    }
}
