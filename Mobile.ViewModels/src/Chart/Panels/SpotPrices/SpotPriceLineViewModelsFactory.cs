/*
 * Creates a spot price line wrapper for a given spot price type and panel context. It passes along
 * the injected price line factory so that the wrapper can build its own price line view models.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Panels.Lines.PriceLine;

namespace Mobile.ViewModels.Chart.Panels.SpotPrices
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(ISpotPriceLineViewModelsFactory))]
    public class SpotPriceLineViewModelsFactory : ISpotPriceLineViewModelsFactory
    {
        private readonly IUIThreadPriceLineViewModelFactory _priceLineViewModelFactory;

        public SpotPriceLineViewModelsFactory(IUIThreadPriceLineViewModelFactory priceLineViewModelFactory)
        {
            _priceLineViewModelFactory = priceLineViewModelFactory;
        }

        public ISpotPriceLineViewModelWrapper CreateSpotPriceLineViewModel(SpotPriceType spotPriceType, IPanelContext panelContext)
        {
            // A new wrapper is created on every call, and nothing is cached by spot price type.
            return new SpotPriceLineViewModelWrapper(spotPriceType, panelContext, _priceLineViewModelFactory);
        }
    }
}
