/*
 * Base for exchangers that convert an amount using the quotes of one or more symbols. The
 * constructor subscribes to quote changes on each distinct related symbol, and Dispose removes
 * those subscriptions. Subclasses supply CalculateCanExchange and ExchangeImpl, and Exchange
 * reaches ExchangeImpl only while CanExchange holds. Every quote change is passed on as an
 * exchange-rate-changed event, while subclasses call RaiseCanExchangeChanged to publish changes in
 * availability.
 */
using Mobile.Domain.Application.Events;
using Mobile.Domain.Symbols.Quotes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Symbols.Exchangers
{
    public abstract class AssetExchangerBase : IAssetExchanger, IQuotesChangedListener, IDisposable
    {
        private readonly Event<ICanExchangeChangedListener> _canExchangeChangedEvent = new Event<ICanExchangeChangedListener>();
        private readonly Event<IExchangeRateChangedListener> _exchangeRateChangedEvent = new Event<IExchangeRateChangedListener>();
        private readonly HashSet<ISymbol> _relatedSymbolsSet;
        /// <summary>
        /// Last availability value published; it starts false, so the first call to
        /// RaiseCanExchangeChanged while CanExchange is true raises the event.
        /// </summary>
        private bool _previousCanExchange;

        protected AssetExchangerBase(ISymbol singleRelatedSymbol)
            : this(Enumerable.Repeat(singleRelatedSymbol, 1))
        { }

        protected AssetExchangerBase(IEnumerable<ISymbol> relatedSymbols)
        {
            // The set drops duplicates, so a symbol shared by several inner exchangers is
            // subscribed to once and unsubscribed once.
            _relatedSymbolsSet = new HashSet<ISymbol>(relatedSymbols);

            foreach (var relatedSymbol in _relatedSymbolsSet)
            {
                relatedSymbol.QuotesChangedEvent.AddListener(this);
            }
        }

        public IEvent<IExchangeRateChangedListener> ExchangeRateChangedEvent => _exchangeRateChangedEvent;

        public decimal Exchange(decimal value)
        {
            // Zero converts to zero without checking quotes, so this path never throws.
            if (value == decimal.Zero)
            {
                return decimal.Zero;
            }

            if (CanExchange)
            {
                return ExchangeImpl(value);
            }
            var symbolsString = string.Join(", ", RelatedSymbols.Select(symbol => symbol.Name));
            throw new InvalidOperationException($"Could not use exchanger, quotes for related symbols ({symbolsString}) are not received. Use CanExchange property to avoid this error");
        }

        public bool CanExchange => CalculateCanExchange();

        public IEvent<ICanExchangeChangedListener> CanExchangeChangedEvent => _canExchangeChangedEvent;

        public IEnumerable<ISymbol> RelatedSymbols => _relatedSymbolsSet;

        public virtual void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            // Raised for every change on any related symbol, whatever the flags say changed.
            _exchangeRateChangedEvent.ForEachListener(listener => listener.OnExchangeRateChanged(this));
        }
        protected abstract bool CalculateCanExchange();

        protected void RaiseCanExchangeChanged()
        {
            // Publishes only a real change of CanExchange, so repeated calls with the same value
            // notify nobody.
            if (_previousCanExchange == CanExchange)
            {
                return;
            }

            _previousCanExchange = CanExchange;
            _canExchangeChangedEvent.ForEachListener(l => l.OnCanExchangeChanged());
        }

        public virtual void Dispose()
        {
            foreach (var relatedSymbol in _relatedSymbolsSet)
            {
                relatedSymbol.QuotesChangedEvent.RemoveListener(this);
            }
        }
        protected abstract decimal ExchangeImpl(decimal value);
    }
}
