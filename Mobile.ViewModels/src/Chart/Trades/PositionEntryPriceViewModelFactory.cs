/*
 * Builds the entry-price view model for a live position on a chart. One instance per chart scope
 * holds a factory for position details view models. It passes that factory, with the position and
 * panel context, into each new PositionEntryPriceViewModel.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.SingleForScope, Scopes.Chart, typeof(IPositionEntryPriceViewModelFactory))]
    public class PositionEntryPriceViewModelFactory : IPositionEntryPriceViewModelFactory
    {
        private readonly IFactory<IPosition, IPanelContext, IPositionDetailsViewModel> _positionDetailsViewModelFactory;

        public PositionEntryPriceViewModelFactory(IFactory<IPosition, IPanelContext, IPositionDetailsViewModel> positionDetailsViewModelFactory)
        {
            _positionDetailsViewModelFactory = positionDetailsViewModelFactory;
        }

        public IPositionEntryPriceViewModel Create(IPosition position, IPanelContext panelContext, IEntryPriceValidatableValueSource entryPriceValidatableValueSource)
        {
            // The details factory is handed over uninvoked, so the entry-price view model decides
            // when its details view model is built.
            return new PositionEntryPriceViewModel(position, panelContext, _positionDetailsViewModelFactory);
        }
    }
}
