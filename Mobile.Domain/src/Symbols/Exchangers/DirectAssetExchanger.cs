/*
 * Converts an amount by one symbol in its own direction. It multiplies by the symbol's current bid
 * from the shifted quotes provider, and it can exchange only while such a bid exists.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.Exchangers
{
    public sealed class DirectAssetExchanger : AssetExchangerBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DirectAssetExchanger");
        private readonly IShiftedQuotesProvider _quotesProvider;

        private readonly ISymbol _symbol;
        /// <summary>
        /// Last bid seen; when the provider has none, the previous bid is reused and a warning is
        /// logged.
        /// </summary>
        private Quote _lastBid;

        public DirectAssetExchanger(ISymbol symbol, IShiftedQuotesProvider quotesProvider)
            : base(symbol)
        {
            _symbol = symbol;
            _quotesProvider = quotesProvider;
        }

        protected override decimal ExchangeImpl(decimal value)
        {
            var quote = _quotesProvider.GetSpotQuote(_symbol, SpotPriceType.Bid);
            if (quote.HasValue)
            {
                _lastBid = quote.Value;
            }
            else
            {
                _logger.Warn($"{_symbol.Name} has no bID (IsBidReceived={_symbol.IsBidReceived}, CanExchange={CanExchange})");
            }

            // For example, 2 units at a bid of 1.25 give 2.5.
            return value * _lastBid.Value;
        }

        public override void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            // Availability listeners hear of a change before rate listeners do.
            RaiseCanExchangeChanged();
            base.OnQuotesChanged(symbol, quoteChangedFlags);
        }

        protected override bool CalculateCanExchange()
        {
            return _quotesProvider.HasSpotQuote(_symbol, SpotPriceType.Bid);
        }
    }
}
