/*
 * Builds a private value source that reads the bid or ask of the chart's current UI-thread symbol,
 * and hands it to the factory to make a price line view model. The wrapper owns both objects and
 * disposes them together. The source invalidates on quote changes and also on symbol replacement,
 * so the line moves to the new symbol's price.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Panels.Lines.PriceLine;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Panels.SpotPrices
{
    /// <summary>
    /// The bid or ask line of the chart's symbol, following its quotes on the UI thread.
    /// </summary>
    public sealed class SpotPriceLineViewModelWrapper : ISpotPriceLineViewModelWrapper
    {
        private readonly SpotPriceValueSource _priceValueSource;

        public SpotPriceLineViewModelWrapper(SpotPriceType spotPriceType, IPanelContext panelContext, IUIThreadPriceLineViewModelFactory priceLineViewModelFactory)
        {
            // The source must exist before the factory call, because the view model subscribes to
            // it in its constructor.
            _priceValueSource = new SpotPriceValueSource(spotPriceType, panelContext.ChartContext.SymbolWrapper);
            UIThreadPriceLineViewModel = priceLineViewModelFactory.Create(_priceValueSource, panelContext);
        }

        public IUIThreadPriceLineViewModel UIThreadPriceLineViewModel { get; }

        public void Dispose()
        {
            // The view model goes first so that it drops its handler on the source before the
            // source drops its own subscriptions.
            UIThreadPriceLineViewModel.Dispose();
            _priceValueSource.Dispose();
        }

        private sealed class SpotPriceValueSource : UIThreadValueSourceBase<double?>
        {
            private readonly SpotPriceType _spotPriceType;
            private readonly IChartSymbolWrapper _symbolWrapper;

            public SpotPriceValueSource(SpotPriceType spotPriceType, IChartSymbolWrapper symbolWrapper)
            {
                _spotPriceType = spotPriceType;
                _symbolWrapper = symbolWrapper;
                _symbolWrapper.UIThreadQuotesChanged += Invalidate;
                // Without this, switching symbols would keep showing the old symbol's price until
                // its next quote change.
                _symbolWrapper.UIThreadReplaced += Invalidate;
            }

            protected override double? CalculateValue()
            {
                var symbol = _symbolWrapper.UIThreadSymbol;
                // A missing symbol or a missing quote on the chosen side leaves quote null, and
                // the method then returns null.
                var quote = _spotPriceType == SpotPriceType.Bid ? symbol?.Bid : symbol?.Ask;
                // The quote's inner Value is cast to double to match the line's price type.
                return quote.HasValue ? (double)quote.Value.Value : (double?)null;
            }

            public override void Dispose()
            {
                _symbolWrapper.UIThreadQuotesChanged -= Invalidate;
                _symbolWrapper.UIThreadReplaced -= Invalidate;
            }
        }
    }
}
