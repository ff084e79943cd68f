/*
 * Builds the entry-price view model for a position prototype on a chart. It mirrors the
 * live-position factory but holds a factory for prototype details view models. That factory is
 * handed, with the position and panel context, to each new PositionPrototypeEntryPriceViewModel.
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
    [Export(InstanceKind.SingleForScope, Scopes.Chart, typeof(IPositionPrototypeEntryPriceViewModelFactory))]
    public class PositionPrototypeEntryPriceViewModelFactory : IPositionPrototypeEntryPriceViewModelFactory
    {
        private readonly IFactory<IPosition, IPanelContext, IPositionPrototypeDetailsViewModel> _positionDetailsViewModelFactory;

        public PositionPrototypeEntryPriceViewModelFactory(IFactory<IPosition, IPanelContext, IPositionPrototypeDetailsViewModel> positionDetailsViewModelFactory)
        {
            _positionDetailsViewModelFactory = positionDetailsViewModelFactory;
        }

        public IPositionEntryPriceViewModel Create(IPosition position, IPanelContext panelContext, IEntryPriceValidatableValueSource entryPriceValidatableValueSource)
        {
            // Only the prototype details factory is passed through. Entry-price details for a
            // prototype therefore come from IPositionPrototypeDetailsViewModel instead of the live
            // position details.
            return new PositionPrototypeEntryPriceViewModel(position, panelContext, _positionDetailsViewModelFactory);
        }
    }
}
