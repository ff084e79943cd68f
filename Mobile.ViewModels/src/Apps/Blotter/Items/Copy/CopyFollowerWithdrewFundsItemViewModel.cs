/*
 * Card for an investor who withdrew funds from the copying of the user's strategy. It passes the
 * RemoveFunds title to CopyFollowerItemViewModelBase and shows the base class's amount as
 * WithdrawalAmount.
 */
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// Card of an investor who withdrew funds from the copying of the user's strategy.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ICopyFollowerWithdrewFundsItemViewModel))]
    public sealed class CopyFollowerWithdrewFundsItemViewModel : CopyFollowerItemViewModelBase, ICopyFollowerWithdrewFundsItemViewModel
    {
        /// <summary>
        /// Only the title is chosen here; the base class builds every value and the details
        /// command.
        /// </summary>
        public CopyFollowerWithdrewFundsItemViewModel(CopyFollowerBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IMultiAppNavigationService multiAppNavigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, MobileStrings.RemoveFunds, blotterTimeValueSourceFactory, analyticService, multiAppNavigationService, navigationCommandFactory)
        {
        }

        /// <summary>
        /// The base Amount, formatted with two decimals in the trader account's deposit currency.
        /// </summary>
        public string WithdrawalAmount => Amount;
    }
}
