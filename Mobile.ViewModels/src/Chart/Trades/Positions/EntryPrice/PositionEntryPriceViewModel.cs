/*
 * Entry-price marker view model for a live position that adds an open time to the base. TimeInUtc
 * is a calculated field that reads Position.OpenTime. It is refreshed on each position update,
 * after the base has refreshed price and side.
 */
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;
using Mobile.ViewModels.Instrumentation.Threading;
using System;
using Core.Container;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    public class PositionEntryPriceViewModel : PositionEntryPriceViewModelBase
    {
        public PositionEntryPriceViewModel(IPosition position, IPanelContext panelContext,
            IFactory<IPosition, IPanelContext, IPositionDetailsViewModel> positionDetailsViewModelFactory) : base(
            position, panelContext, positionDetailsViewModelFactory)
        {
            _time = CalculatedFields.CreateCalculatedField(this, nameof(TimeInUtc), GetTime);
        }

        public override DateTime? TimeInUtc => _time.Value;

        private DateTime GetTime()
        {
            return Position.OpenTime;
        }

        protected override void OnPositionUpdated(IPosition position)
        {
            // The base refresh must stay, or Price and TradeSide would go stale. Time is refreshed
            // after it.
            base.OnPositionUpdated(position);
            _time.Refresh();
        }

        private readonly ICalculatedField<DateTime> _time;
    }
}
