/*
 * Holds the current symbol and relays its quote, update, ask and bid direction, and readiness
 * events under the same names. Subscribers therefore keep one set of handlers while the symbol
 * behind them is swapped. Subscriptions follow the Value setter and are dropped by Dispose.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Context
{
    public sealed class SymbolContext : ISymbolContext
    {
        private ISymbol _value;

        public SymbolContext(ISymbol symbol)
        {
            _value = symbol;
            Subscribe(_value);
        }

        public event Action ValueChanged;

        public event Action<QuoteType> QuotesChanged;

        public event Action Updated;

        public event Action AskDirectionChanged;

        public event Action BidDirectionChanged;

        public event Action IsReadyChanged;

        public ISymbol Value
        {
            get => _value;
            set
            {
                // Compares references, so assigning the current instance again neither
                // resubscribes nor raises ValueChanged.
                if (ReferenceEquals(_value, value))
                    return;

                // Handlers move before ValueChanged is raised, so listeners that react by reading
                // Value already receive events from the new symbol and none from the old one.
                Unsubscribe(_value);
                _value = value;
                Subscribe(_value);
                ValueChanged.Raise();
            }
        }

        public void Dispose()
        {
            // Dispose detaches but leaves Value in place; assigning a different symbol afterwards
            // subscribes again.
            Unsubscribe(_value);
        }

        private void Subscribe(ISymbol symbol)
        {
            // A null symbol is allowed and simply gets no handlers.
            if (symbol == null)
                return;

            symbol.QuotesChanged += OnQuotesChanged;
            symbol.Updated += OnUpdated;
            symbol.AskDirectionChanged += OnAskDirectionChanged;
            symbol.BidDirectionChanged += OnBidDirectionChanged;
            symbol.IsReadyChanged += OnIsReadyChanged;
        }

        private void Unsubscribe(ISymbol symbol)
        {
            if (symbol == null)
                return;

            symbol.QuotesChanged -= OnQuotesChanged;
            symbol.Updated -= OnUpdated;
            symbol.AskDirectionChanged -= OnAskDirectionChanged;
            symbol.BidDirectionChanged -= OnBidDirectionChanged;
            symbol.IsReadyChanged -= OnIsReadyChanged;
        }

        /// <summary>
        /// Forwards the quote type unchanged; with no listeners attached, nothing happens.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType) => QuotesChanged?.Invoke(quoteType);

        private void OnUpdated() => Updated.Raise();

        private void OnAskDirectionChanged() => AskDirectionChanged.Raise();

        private void OnBidDirectionChanged() => BidDirectionChanged.Raise();

        private void OnIsReadyChanged() => IsReadyChanged.Raise();
    }
}
