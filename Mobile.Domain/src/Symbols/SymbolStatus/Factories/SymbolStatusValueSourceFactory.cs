/*
 * Builds a status value source for each symbol from the symbol's own data and a market-open source
 * that the session factory makes for that symbol. The status source owns the market-open source
 * and disposes it. When there is no symbol, the factory gives a constant Offline status instead.
 * The state is computed once in the constructor, before any handler is attached, so the first
 * Refresh has a real value to compare against.
 */
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.SymbolStatus.Factories
{
    /// <summary>
    /// A symbol is Offline when not enabled, outside its sessions (once known) or without both quotes, else
    /// Online. Re-checked on symbol, quote and session changes; Invalidated only on a change.
    /// </summary>
    public class SymbolStatusValueSourceFactory : ISymbolStatusValueSourceFactory
    {
        private readonly ISymbolTradingSessionValueSourceFactory _symbolTradingSessionValueSourceFactory;

        public SymbolStatusValueSourceFactory(ISymbolTradingSessionValueSourceFactory symbolTradingSessionValueSourceFactory)
        {
            _symbolTradingSessionValueSourceFactory = symbolTradingSessionValueSourceFactory;
        }

        public IValueSourcePerDependency<ISymbolStatus> CreateValueSource(ISymbol symbol)
        {
            return new SymbolStatusValueSource(symbol, _symbolTradingSessionValueSourceFactory.CreateValueSource(symbol));
        }

        public IValueSourcePerDependency<ISymbolStatus> CreateAbsentConstantValueSource()
        {
            return new ConstantValueSource<ISymbolStatus>(new EmptySymbolStatus(SymbolState.Offline));
        }

        private sealed class SymbolStatusValueSource : ValueSourcePerDependency<ISymbolStatus>
        {
            private readonly ISymbol _symbol;
            private readonly IValueSourcePerDependency<bool?> _isMarketOpen;
            private SymbolState _lastState;

            public SymbolStatusValueSource(ISymbol symbol, IValueSourcePerDependency<bool?> isMarketOpen)
            {
                _symbol = symbol;
                _isMarketOpen = isMarketOpen;
                _lastState = CalculateState();
                _symbol.Updated += Refresh;
                _symbol.QuotesChanged += OnQuotesChanged;
                _isMarketOpen.Invalidated += Refresh;
            }

            /// <summary>
            /// Each read builds a new status from the state computed now, not from _lastState.
            /// </summary>
            protected override ISymbolStatus CalculateValue() => new EmptySymbolStatus(CalculateState());

            private SymbolState CalculateState()
            {
                // Only a market known to be closed forces Offline, and an unknown (null) one does
                // not. For example, an enabled symbol with unknown market state and both quotes
                // present is Online.
                if (!_symbol.IsEnabled || _isMarketOpen.Value == false)
                    return SymbolState.Offline;
                return _symbol.Bid.HasValue && _symbol.Ask.HasValue ? SymbolState.Online : SymbolState.Offline;
            }

            /// <summary>
            /// Adapts the QuotesChanged signature. Which quote changed doesn't matter, because the
            /// whole state is recomputed.
            /// </summary>
            private void OnQuotesChanged(QuoteType quoteType) => Refresh();

            private void Refresh()
            {
                var state = CalculateState();
                if (state == _lastState)
                    return;
                _lastState = state;
                Invalidate();
            }

            public override void Dispose()
            {
                // Handlers come off before the owned market-open source is disposed.
                _symbol.Updated -= Refresh;
                _symbol.QuotesChanged -= OnQuotesChanged;
                _isMarketOpen.Invalidated -= Refresh;
                _isMarketOpen.Dispose();
            }
        }
    }
}
