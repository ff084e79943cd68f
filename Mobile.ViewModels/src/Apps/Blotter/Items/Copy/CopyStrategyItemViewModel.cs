/*
 * Card for an event of the user's own strategy. Every value comes from item.EventInfo: the title,
 * a CopyStrategyContentViewModel for the body, and the strategy provider id for navigation. The
 * details command records a strategy tap and pushes the strategy provider's tabbed details page.
 * Dispose releases the command.
 */
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// Card for an event of the user's own strategy; its command opens the strategy's details.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ICopyStrategyItemViewModel))]
    public sealed class CopyStrategyItemViewModel : BlotterItemViewModelBase, ICopyStrategyItemViewModel
    {
        public CopyStrategyItemViewModel(CopyStrategyBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Title = item.EventInfo.StrategyProviderName;
            ContentViewModel = new CopyStrategyContentViewModel(item.EventInfo);
            ShowDetailsText = MobileStrings.Details;
            ShowDetailsCommand = navigationCommandFactory.Create(() =>
            {
                AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
                // The item and the navigation service are captured by the lambda, so the strategy
                // id is read when the command runs.
                navigationService.Push(typeof(StrategyProviderDetailsTabbedViewModel),
                    StrategyProviderDetailsTabbedViewModelParameters.Create(item.EventInfo.StrategyProviderId));
            });
        }

        public string Title { get; }
        public ICopyStrategyContentViewModel ContentViewModel { get; }
        public string ShowDetailsText { get; }
        public INavigationCommand ShowDetailsCommand { get; }

        public override void Dispose()
        {
            // Releases the command created in the constructor before the base class releases its
            // own resources.
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
