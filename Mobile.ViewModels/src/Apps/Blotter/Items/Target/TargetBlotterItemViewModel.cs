/*
 * Builds the card for a target feed item. The base class gets the item, the time source factory
 * and the analytics service, while the factory turns the same item into the content view model
 * that holds the card's body. The title is a fixed localized string. Dispose releases the content
 * before the base.
 */
using Core.Container.Attributes;
using Core.Container;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// Card for a Trading Central target; the body, trade panel and commands are in the content
    /// view model, which this card owns.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ITargetBlotterItemViewModel))]
    public sealed class TargetBlotterItemViewModel : BlotterItemViewModelBase, ITargetBlotterItemViewModel
    {
        public TargetBlotterItemViewModel(ITargetBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IFactory<ITargetBlotterItem, IBlotterTargetCardContentViewModel> contentViewModelFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Title = MobileStrings.TradingCentral;
            ContentViewModel = contentViewModelFactory.Create(item);
        }

        public IBlotterTargetCardContentViewModel ContentViewModel { get; }
        public string Title { get; }

        public override void Dispose()
        {
            // The content was created by this card, so the card releases it here, before base
            // cleanup.
            ContentViewModel.Dispose();
            base.Dispose();
        }
    }
}
