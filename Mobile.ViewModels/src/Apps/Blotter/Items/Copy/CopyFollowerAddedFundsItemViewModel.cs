/*
 * Card for an investor who added funds to the copying of the user's strategy. It passes the
 * AddFunds title to CopyFollowerItemViewModelBase and exposes the base class's amount as
 * AdditionalInvestment.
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
    /// Card of an investor who added funds to the copying of the user's strategy.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ICopyFollowerAddedFundsItemViewModel))]
    public sealed class CopyFollowerAddedFundsItemViewModel : CopyFollowerItemViewModelBase, ICopyFollowerAddedFundsItemViewModel
    {
        /// <summary>
        /// Adds nothing of its own; the base class builds every value and the details command.
        /// </summary>
        public CopyFollowerAddedFundsItemViewModel(CopyFollowerBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IMultiAppNavigationService multiAppNavigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, MobileStrings.AddFunds, blotterTimeValueSourceFactory, analyticService, multiAppNavigationService, navigationCommandFactory)
        {
        }

        /// <summary>
        /// The base Amount, already formatted with two decimals in the trader account's deposit
        /// currency.
        /// </summary>
        public string AdditionalInvestment => Amount;
    }
}
