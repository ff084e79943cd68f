/*
 * Card for an investor who created or started copying the user's strategy. It passes the
 * copying-started title to CopyFollowerItemViewModelBase and shows the base class's amount as
 * InvestmentAmount.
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
    /// Card of an investor who created or started copying the user's strategy.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ICopyFollowerStartedCreatedCopyingItemViewModel))]
    public sealed class CopyFollowerStartedCreatedCopyingItemViewModel : CopyFollowerItemViewModelBase, ICopyFollowerStartedCreatedCopyingItemViewModel
    {
        /// <summary>
        /// Only the title is chosen here; the base class builds every value and the details
        /// command.
        /// </summary>
        public CopyFollowerStartedCreatedCopyingItemViewModel(CopyFollowerBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IMultiAppNavigationService multiAppNavigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, MobileStrings.Copy_CopyingStarted, blotterTimeValueSourceFactory, analyticService, multiAppNavigationService, navigationCommandFactory)
        {
        }

        /// <summary>
        /// The base Amount: the item's amount with two decimals and the trader account's deposit
        /// currency.
        /// </summary>
        public string InvestmentAmount => Amount;
    }
}
