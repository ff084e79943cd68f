/*
 * Shared base for chart entry-price marker view models. The constructor asserts that it runs on
 * the main thread, subscribes to the position's Updated event, and creates calculated Price and
 * TradeSide fields. It then builds the details view model through the injected factory and takes
 * the colors view model from the panel's chart context. Overrides of OnPositionUpdated must call
 * the base so both fields keep refreshing. Dispose detaches from the position and disposes the
 * details view model, which this object owns. TimeInUtc is supplied by subclasses.
 */
using Core.Container;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;
using Mobile.ViewModels.Instrumentation.Threading;
using System;
using Core.Tools.Threading.Asserts;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    public abstract class PositionEntryPriceViewModelBase : ViewModel, IPositionEntryPriceViewModel
    {
        protected PositionEntryPriceViewModelBase(IPosition position, IPanelContext panelContext,
            IFactory<IPosition, IPanelContext, IPositionDetailsViewModel> positionDetailsViewModelFactory)
        {
            ThreadAssert.IsMain();
            PanelContext = panelContext;
            Position = position;
            Position.Updated += OnPositionUpdated;
            // Each calculated field is named after its property and is re-read only when Refresh
            // is called from OnPositionUpdated.
            _price = CalculatedFields.CreateCalculatedField(this, nameof(Price), GetPrice);
            _tradeSide = CalculatedFields.CreateCalculatedField(this, nameof(TradeSide), GetTradeSide);
            PositionDetails = positionDetailsViewModelFactory.Create(Position, PanelContext);
            ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;
        }

        public double Price => _price.Value;

        public TradeSide TradeSide => _tradeSide.Value;

        public IPositionDetailsViewModel PositionDetails { get; }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public IPanelContext PanelContext { get; }

        public abstract DateTime? TimeInUtc { get; }

        protected virtual void OnPositionUpdated(IPosition position)
        {
            _price.Refresh();
            _tradeSide.Refresh();
        }

        private double GetPrice()
        {
            // EntryPrice is converted explicitly, so precision beyond what double holds is lost.
            return (double) Position.EntryPrice;
        }

        private TradeSide GetTradeSide()
        {
            return Position.TradeSide;
        }

        public void Dispose()
        {
            Position.Updated -= OnPositionUpdated;
            // PositionDetails was created by this object, so it is disposed here.
            PositionDetails.Dispose();
        }

        protected readonly IPosition Position;

        private readonly ICalculatedField<double> _price;

        private readonly ICalculatedField<TradeSide> _tradeSide;
    }
}
