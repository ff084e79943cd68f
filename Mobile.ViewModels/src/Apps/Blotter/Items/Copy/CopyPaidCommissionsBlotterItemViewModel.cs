/*
 * Card for commissions paid by the user's investment, built on CopyCommissionsItemViewModelBase.
 * It adds the transaction ids as one string and a navigation command. The command records an
 * investment tap and tries to push the investment details. If that attempt returns false, it opens
 * the Copy Trading app. Dispose releases that command.
 */
using Core.Container.Attributes;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// Card for commissions the user's investment paid; its command opens that investment, or the
    /// Copy app when the investment is not loaded.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ICopyPaidCommissionsBlotterItemViewModel))]
    public sealed class CopyPaidCommissionsBlotterItemViewModel : CopyCommissionsItemViewModelBase, ICopyPaidCommissionsBlotterItemViewModel
    {
        public CopyPaidCommissionsBlotterItemViewModel(CopyCommissionsBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IFollowerRepository followerRepository, INavigationService navigationService,
            IMultiAppNavigationService multiAppNavigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            // A null id array becomes an empty string. For example, ids 101 and 102 become "101,
            // 102".
            TransactionIds = string.Join(", ", item.TransactionIds ?? new long[0]);
            ShowDetailsText = MobileStrings.Details;
            NavigateToInvestmentCommand = navigationCommandFactory.Create(() =>
            {
                AnalyticService.Track(new GoToInvestmentTapAnalyticEvent(ItemId, AnalyticItemType));
                // The constructor's parameters are captured by the lambda, so the command uses
                // these services and this item every time it runs.
                if (!navigationService.TryPushInvestmentDetails(followerRepository, item.TraderAccount))
                    multiAppNavigationService.NavigateTo(AppKind.CopyTrading, null, PublicCancellationToken.None);
            });
        }

        /// <summary>
        /// The base Amount, formatted in the deposit currency.
        /// </summary>
        public string PaidAmount => Amount;
        public string TransactionIds { get; }
        public IMobileCommand NavigateToInvestmentCommand { get; }
        public string ShowDetailsText { get; }

        public override void Dispose()
        {
            // Releases the command created in the constructor before the base class releases its
            // own resources.
            NavigateToInvestmentCommand.Dispose();
            base.Dispose();
        }
    }
}
