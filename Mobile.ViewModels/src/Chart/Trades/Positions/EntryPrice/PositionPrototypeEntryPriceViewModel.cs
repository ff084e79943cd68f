/*
 * Entry-price marker variant whose TimeInUtc is always null. Price, side, details and colors all
 * come from the base unchanged.
 */
using Core.Container;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;
using System;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    public class PositionPrototypeEntryPriceViewModel : PositionEntryPriceViewModelBase
    {
        public PositionPrototypeEntryPriceViewModel(IPosition position, IPanelContext panelContext,
            IFactory<IPosition, IPanelContext, IPositionDetailsViewModel> positionDetailsViewModelFactory)
            : base(position, panelContext, positionDetailsViewModelFactory) { }
        public override DateTime? TimeInUtc => null;
    }
}
