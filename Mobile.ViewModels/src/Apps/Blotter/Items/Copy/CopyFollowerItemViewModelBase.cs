/*
 * Shared base for the cards about an investor copying the user's strategy. The constructor reads a
 * CopyFollowerBlotterItem once into display values: environments, ROI series, nickname and
 * amounts. It also builds a details command that records a strategy tap and opens the Copy Trading
 * app. Subclasses supply only the title and choose a public name for the protected Amount. Dispose
 * releases the command this class created.
 */
using System.Collections.Generic;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// What the cards of an investor copying the user's strategy share. The item names no strategy
    /// id, so the details command opens the Copy app.
    /// </summary>
    public abstract class CopyFollowerItemViewModelBase : BlotterItemViewModelBase
    {
        protected CopyFollowerItemViewModelBase(CopyFollowerBlotterItem item, string title, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IMultiAppNavigationService multiAppNavigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Title = title;
            EnvironmentType = item.TraderAccount.GetEnvironmentTypeOrDefault();
            // The follower's environment comes from IsFollowerLive alone. It is independent of the
            // trader account's environment set on the line above.
            FollowerEnvironmentType = item.IsFollowerLive ? EnvironmentType.Live : EnvironmentType.Demo;
            // A null ROI list becomes an empty array, so Rois is never null for bindings.
            Rois = item.Roi ?? new Roi[0];
            AllTimeTwroiRate = item.AllTimeTwroiRate;
            InvestorNickname = item.InvestorNickname;
            Amount = $"{item.Amount:N2} {item.TraderAccount?.DepositCurrency}";
            // Always labelled with the USD constant, whatever the deposit currency. The per-event
            // Amount above uses the account's currency instead.
            TotalLiveInvestedFunds = $"{item.TotalInvestedFunds:N2} {Constants.TotalInvestmentCurrencyUsd}";
            ShowDetailsCommand = navigationCommandFactory.Create(() =>
            {
                AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
                // Opens the Copy Trading app with a null parameter and no cancellation. The item
                // carries no strategy id to go deeper.
                multiAppNavigationService.NavigateTo(AppKind.CopyTrading, null, PublicCancellationToken.None);
            });
        }

        protected string Amount { get; }
        public string Title { get; }
        public INavigationCommand ShowDetailsCommand { get; }
        public EnvironmentType EnvironmentType { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestorNickname { get; }
        public string TotalLiveInvestedFunds { get; }

        public override void Dispose()
        {
            // Releases the command built in the constructor before the base class releases its own
            // resources.
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
