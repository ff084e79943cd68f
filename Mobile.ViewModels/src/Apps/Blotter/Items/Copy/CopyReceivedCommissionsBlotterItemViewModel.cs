/*
 * Card for commissions received by the user's strategy, built on CopyCommissionsItemViewModelBase.
 * Only the first transaction id is shown. The item names no strategy, so the command records a
 * strategy tap and opens the Copy Trading app. Dispose releases that command.
 */
using Core.Container.Attributes;
using System.Linq;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// Card for commissions the user's strategy received. The item names no strategy id, so the
    /// command opens the Copy app.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ICopyReceivedCommissionsBlotterItemViewModel))]
    public sealed class CopyReceivedCommissionsBlotterItemViewModel : CopyCommissionsItemViewModelBase, ICopyReceivedCommissionsBlotterItemViewModel
    {
        public CopyReceivedCommissionsBlotterItemViewModel(CopyCommissionsBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IMultiAppNavigationService multiAppNavigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            // For example, ids 555 and 556 give "555". A null array gives null. An empty array
            // gives "0", because FirstOrDefault on longs returns 0.
            TransactionId = item.TransactionIds?.FirstOrDefault().ToString();
            NavigateToStrategyCommand = navigationCommandFactory.Create(() =>
            {
                AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
                // Opens the Copy Trading app with a null parameter and no cancellation.
                multiAppNavigationService.NavigateTo(AppKind.CopyTrading, null, PublicCancellationToken.None);
            });
        }

        /// <summary>
        /// The base Amount, formatted in the deposit currency.
        /// </summary>
        public string ReceivedAmount => Amount;
        /// <summary>
        /// The item carries no volume fee.
        /// </summary>
        public string VolumeFee => null;
        public string TransactionId { get; }
        public IMobileCommand NavigateToStrategyCommand { get; }

        public override void Dispose()
        {
            // Releases the command created in the constructor before the base class releases its
            // own resources.
            NavigateToStrategyCommand.Dispose();
            base.Dispose();
        }
    }
}
