/*
 * Converts amounts using a single symbol's ask, read from a shifted-quote provider.
 * CalculateCanExchange reports whether the provider currently has an ask. Every quote change
 * raises a can-exchange change before the base class handles the quote change. Each conversion
 * that finds no fresh ask logs a warning with the symbol's receipt flags.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Converts quote to base asset by dividing by the ask. For example, 2.5 units at ask 1.25 give 2.
    /// </summary>
    public sealed class ReverseAssetExchanger : AssetExchangerBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ReverseAssetExchanger");
        private readonly IShiftedQuotesProvider _quotesProvider;
        private readonly ISymbol _symbol;
        /// <summary>
        /// Replaced only when the provider returns an ask; nothing here ever clears it.
        /// </summary>
        private Quote _lastAsk;

        public ReverseAssetExchanger(ISymbol symbol, IShiftedQuotesProvider quotesProvider)
            : base(symbol)
        {
            _symbol = symbol;
            _quotesProvider = quotesProvider;
        }

        protected override decimal ExchangeImpl(decimal value)
        {
            var quote = _quotesProvider.GetSpotQuote(_symbol, SpotPriceType.Ask);
            // When the provider has no ask, the last ask seen is used.
            if (quote.HasValue)
            {
                _lastAsk = quote.Value;
            }
            else
            {
                _logger.Warn($"{_symbol.Name} has no ask (IsAskReceived={_symbol.IsAskReceived}, CanExchange={CanExchange})");
            }

            // A zero ask returns 0 rather than dividing by zero.
            return _lastAsk.Value != 0 ? value / _lastAsk.Value : 0m;
        }

        public override void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            // Raised on every quote change, whatever the flags say, and before the base handler
            // runs.
            RaiseCanExchangeChanged();
            base.OnQuotesChanged(symbol, quoteChangedFlags);
        }

        protected override bool CalculateCanExchange()
        {
            return _quotesProvider.HasSpotQuote(_symbol, SpotPriceType.Ask);
        }
    }
}
