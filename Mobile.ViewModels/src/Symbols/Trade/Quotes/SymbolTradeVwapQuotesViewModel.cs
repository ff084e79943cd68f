/*
 * Exposes a symbol's ask, bid and spread as VWAP values from value sources built from the symbol
 * and size contexts, and derives the ask and bid trend directions itself instead of reading them
 * from the symbol. Each source's Invalidated event refreshes its calculated field. When the ask or
 * bid field reports a change, the old and new quotes go to the trend calculator. The ask and bid
 * wrappers raise before/after events around a rebuild of their inner source, and direction updates
 * are suppressed inside that window. The view model owns the three value sources and disposes
 * them.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Symbols.Vwap.ValueSources;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Symbols.Trade.Quotes
{
    public class SymbolTradeVwapQuotesViewModel : ViewModel, ISymbolTradeQuotesViewModel
    {
        private readonly ICalculatedField<Quote?> _ask;
        private readonly IVwapQuoteValueSourceContextAwareWrapper _askValueSource;
        private readonly ICalculatedField<Quote?> _bid;
        private readonly IVwapQuoteValueSourceContextAwareWrapper _bidValueSource;
        private readonly ICalculatedField<decimal?> _spread;
        private readonly IValueSourcePerDependency<decimal?> _spreadValueSource;
        private readonly ITrendDirectionCalculator _trendDirectionCalculator;
        private TrendDirection _askDirection;
        private TrendDirection _bidDirection;
        /// <summary>
        /// True between the ask wrapper's BeforeRecreateInnerValueSource and
        /// AfterRecreateInnerValueSource; while set, ask value changes leave AskDirection
        /// untouched, so a jump caused by swapping the inner source is not shown as a price move.
        /// </summary>
        private bool _recreatingAskValueSource;
        private bool _recreatingBidValueSource;

        public SymbolTradeVwapQuotesViewModel(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IVwapQuoteValueSourceFactory vwapQuoteValueSourceFactory,
            ITrendDirectionCalculator trendDirectionCalculator,
            ISpreadFromVwapQuoteValueSourceFactory spreadValueSourceFactory)
        {
            _trendDirectionCalculator = trendDirectionCalculator;
            _spreadValueSource = spreadValueSourceFactory.Create(symbolContext, sizeContext);
            _askValueSource = vwapQuoteValueSourceFactory.Create(MarketDepthQuoteType.Ask, symbolContext, sizeContext);
            _bidValueSource = vwapQuoteValueSourceFactory.Create(MarketDepthQuoteType.Bid, symbolContext, sizeContext);
            _ask = CalculatedFields.CreateCalculatedField(this, nameof(Ask), () => _askValueSource.Value);
            _bid = CalculatedFields.CreateCalculatedField(this, nameof(Bid), () => _bidValueSource.Value);
            _spread = CalculatedFields.CreateCalculatedField(this, nameof(Spread), () => _spreadValueSource.Value);
            _ask.ValueChanged += OnAskValueChanged;
            _bid.ValueChanged += OnBidValueChanged;
            var symbolModel = symbolContext.Value;
            // Directions start from the symbol model, so a direction is shown before the first
            // VWAP change arrives; after that they change only through OnAskValueChanged and
            // OnBidValueChanged.
            _askDirection = symbolModel.AskDirection;
            _bidDirection = symbolModel.BidDirection;
            _askValueSource.Invalidated += OnAskValueSourceInvalidated;
            _bidValueSource.Invalidated += OnBidValueSourceInvalidated;
            _spreadValueSource.Invalidated += OnSpreadValueSourceInvalidated;
            _askValueSource.BeforeRecreateInnerValueSource += OnAskValueSourceBeforeRecreateInnerValueSource;
            _askValueSource.AfterRecreateInnerValueSource += OnAskValueSourceAfterRecreateInnerValueSource;
            _bidValueSource.BeforeRecreateInnerValueSource += OnBidValueSourceBeforeRecreateInnerValueSource;
            _bidValueSource.AfterRecreateInnerValueSource += OnBidValueSourceAfterRecreateInnerValueSource;
        }

        public Quote? Bid => _bid.Value;

        public Quote? Ask => _ask.Value;

        public decimal? Spread => _spread.Value;

        public TrendDirection AskDirection
        {
            get => _askDirection;
            private set => this.SetProperty(ref _askDirection, value);
        }

        public TrendDirection BidDirection
        {
            get => _bidDirection;
            private set => this.SetProperty(ref _bidDirection, value);
        }

        private void OnBidValueSourceAfterRecreateInnerValueSource() => _recreatingBidValueSource = false;

        private void OnBidValueSourceBeforeRecreateInnerValueSource() => _recreatingBidValueSource = true;

        private void OnAskValueSourceAfterRecreateInnerValueSource() => _recreatingAskValueSource = false;

        private void OnAskValueSourceBeforeRecreateInnerValueSource() => _recreatingAskValueSource = true;

        private void OnAskValueChanged(Quote? oldValue, Quote? newValue)
        {
            // Example: if the rebuild swaps the ask from one inner source's value to another's,
            // the flag is still true when ValueChanged fires, so AskDirection keeps its previous
            // value.
            if (!_recreatingAskValueSource)
            {
                // The calculator compares consecutive values of this field, so the direction
                // follows the VWAP ask rather than the symbol's own AskDirection.
                AskDirection = _trendDirectionCalculator.CalculateTrendDirection(oldValue, newValue);
            }
        }

        private void OnBidValueChanged(Quote? oldValue, Quote? newValue)
        {
            if (!_recreatingBidValueSource)
            {
                BidDirection = _trendDirectionCalculator.CalculateTrendDirection(oldValue, newValue);
            }
        }

        /// <summary>
        /// The spread has no direction and no rebuild bracketing; invalidation just re-reads its
        /// value.
        /// </summary>
        private void OnSpreadValueSourceInvalidated() => _spread.Refresh();

        private void OnAskValueSourceInvalidated() => _ask.Refresh();

        private void OnBidValueSourceInvalidated() => _bid.Refresh();

        /// <summary>
        /// Handlers are detached first, and then the three value sources created in the constructor
        /// are disposed, because this view model owns them.
        /// </summary>
        public void Dispose()
        {
            _askValueSource.Invalidated -= OnAskValueSourceInvalidated;
            _bidValueSource.Invalidated -= OnBidValueSourceInvalidated;
            _askValueSource.BeforeRecreateInnerValueSource -= OnAskValueSourceBeforeRecreateInnerValueSource;
            _askValueSource.AfterRecreateInnerValueSource -= OnAskValueSourceAfterRecreateInnerValueSource;
            _bidValueSource.BeforeRecreateInnerValueSource -= OnBidValueSourceBeforeRecreateInnerValueSource;
            _bidValueSource.AfterRecreateInnerValueSource -= OnBidValueSourceAfterRecreateInnerValueSource;
            _spreadValueSource.Invalidated -= OnSpreadValueSourceInvalidated;
            _askValueSource.Dispose();
            _bidValueSource.Dispose();
            _spreadValueSource.Dispose();
        }
    }
}
