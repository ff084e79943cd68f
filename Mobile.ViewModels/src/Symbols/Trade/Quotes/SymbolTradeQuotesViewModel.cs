/*
 * Exposes one symbol's current ask, bid, spread and their trend directions as cached calculated
 * fields that read straight from the symbol model held by the symbol context. A field is
 * recomputed only when the context raises the matching event. A quote change refreshes ask, bid
 * and spread together, while each direction change refreshes only its own direction. Dispose
 * detaches from the context's three events.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Symbols.Trade.Quotes
{
    public class SymbolTradeQuotesViewModel : ViewModel, ISymbolTradeQuotesViewModel
    {
        private readonly ICalculatedField<Quote?> _ask;
        private readonly ICalculatedField<TrendDirection> _askDirection;
        private readonly ICalculatedField<Quote?> _bid;
        private readonly ICalculatedField<TrendDirection> _bidDirection;
        private readonly ICalculatedField<decimal?> _spread;
        private readonly ISymbolContext _symbolContext;

        public SymbolTradeQuotesViewModel(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;
            _ask = CalculatedFields.CreateCalculatedField(this, nameof(Ask), () => SymbolModel.Ask);
            _bid = CalculatedFields.CreateCalculatedField(this, nameof(Bid), () => SymbolModel.Bid);
            _spread = CalculatedFields.CreateCalculatedField(this, nameof(Spread), () => SymbolModel.Spread);
            _askDirection = CalculatedFields.CreateCalculatedField(this, nameof(AskDirection), () => SymbolModel.AskDirection);
            _bidDirection = CalculatedFields.CreateCalculatedField(this, nameof(BidDirection), () => SymbolModel.BidDirection);
            _symbolContext.QuotesChanged += OnQuotesChanged;
            _symbolContext.AskDirectionChanged += OnAskDirectionChanged;
            _symbolContext.BidDirectionChanged += OnBidDirectionChanged;
        }

        /// <summary>
        /// Evaluated on every refresh, so the fields read whatever model the context holds at that
        /// moment rather than one captured at construction.
        /// </summary>
        private ISymbol SymbolModel => _symbolContext.Value;

        public Quote? Bid => _bid.Value;

        public Quote? Ask => _ask.Value;

        public decimal? Spread => _spread.Value;

        public TrendDirection AskDirection => _askDirection.Value;

        public TrendDirection BidDirection => _bidDirection.Value;

        private void OnBidDirectionChanged() => _bidDirection.Refresh();

        private void OnAskDirectionChanged() => _askDirection.Refresh();

        /// <summary>
        /// quoteType is not inspected, so a change on either side refreshes ask, bid and spread
        /// alike.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType)
        {
            _ask.Refresh();
            _bid.Refresh();
            _spread.Refresh();
        }

        /// <summary>
        /// Only the event handlers are released; the context is left as it is.
        /// </summary>
        public void Dispose()
        {
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _symbolContext.AskDirectionChanged -= OnAskDirectionChanged;
            _symbolContext.BidDirectionChanged -= OnBidDirectionChanged;
        }
    }
}
