/*
 * Card for an investor who stopped copying the user's strategy. It passes the copying-stopped
 * title to CopyFollowerItemViewModelBase and adds nothing else.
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
    /// Card of an investor who stopped copying the user's strategy.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ICopyFollowerStoppedCopyingItemViewModel))]
    public sealed class CopyFollowerStoppedCopyingItemViewModel : CopyFollowerItemViewModelBase, ICopyFollowerStoppedCopyingItemViewModel
    {
        /// <summary>
        /// Unlike the other follower cards, it exposes no public amount, so the protected base
        /// Amount goes unused here.
        /// </summary>
        public CopyFollowerStoppedCopyingItemViewModel(CopyFollowerBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IMultiAppNavigationService multiAppNavigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, MobileStrings.Copy_CopyingStoppedTitle, blotterTimeValueSourceFactory, analyticService, multiAppNavigationService, navigationCommandFactory)
        {
        }
    }
}
