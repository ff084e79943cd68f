/*
 * Blotter item view model for a copy follower starting copying. It exposes a details navigation
 * command, the item and follower environments, ROI points with an all-time rate, the investor
 * nickname, and the investment amount and total live invested funds as text.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Account;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public interface ICopyFollowerStartedCreatedCopyingItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        INavigationCommand ShowDetailsCommand { get; }

        EnvironmentType EnvironmentType { get; }
        EnvironmentType FollowerEnvironmentType { get; }
        IReadOnlyList<Roi> Rois { get; }
        decimal AllTimeTwroiRate { get; }
        string InvestorNickname { get; }
        string InvestmentAmount { get; }
        string TotalLiveInvestedFunds { get; }
    }
}
