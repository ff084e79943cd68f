/*
 * Tracks open positions and raises RecalculationNeeded for a position when it is added, when it
 * reports an update or when its defer exchanger changes while able to exchange, and for every
 * position of a symbol whose quotes changed. For each symbol, the first position to arrive
 * installs one QuotesChanged handler and one spot quote subscription, kept under that symbol in
 * two dictionaries that hold the same keys; the last position of that symbol to leave releases
 * both. The constructor registers for repository events and then replays the current positions as
 * added. Dispose unhooks the repository, each current position and each symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Repositories.Positions.Calculations
{
    /// <summary>
    /// Tells which open position must be calculated again: a position when it is added or
    /// updated or its exchanger to the deposit asset gets or changes its rate, and every position
    /// of a symbol whose quotes changed. It keeps the quotes of the positions' symbols coming while
    /// it holds a position of that symbol.
    /// </summary>
    public sealed class RecalculatedPositionsStorage : IRecalculatedPositionsStorage, IRepositoryItemsEventsListener<IPosition>, IDeferExchangerChangedListener, IDisposable
    {
        private readonly IPositionRepository _positionRepository;
        /// <summary>
        /// One handler per symbol, kept so that the same delegate added to QuotesChanged can be
        /// removed again; its keys always match those of _quoteSubscriptions.
        /// </summary>
        private readonly Dictionary<ISymbol, Action<QuoteType>> _symbolHandlers = new Dictionary<ISymbol, Action<QuoteType>>();
        private readonly Dictionary<ISymbol, ISubscription> _quoteSubscriptions = new Dictionary<ISymbol, ISubscription>();
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;

        public RecalculatedPositionsStorage(IPositionRepository positionRepository, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
        {
            _positionRepository = positionRepository;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _positionRepository.Positions.ItemsEvents.AddListener(this, true);
            // Positions already in the repository are treated as added, so each gets its hooks,
            // its symbol's quote subscription and a first RecalculationNeeded.
            OnItemsAdded(_positionRepository.Positions.ToArray());
        }

        public event Action<IPosition> RecalculationNeeded;

        public void OnCollectionCleared()
        {
            foreach (var pair in _symbolHandlers)
            {
                pair.Key.QuotesChanged -= pair.Value;
            }

            _symbolHandlers.Clear();
            foreach (var subscription in _quoteSubscriptions.Values)
            {
                subscription.Unsubscribe();
            }

            _quoteSubscriptions.Clear();
        }

        public void OnItemsAdded(IReadOnlyCollection<IPosition> items)
        {
            foreach (var position in items)
            {
                position.Updated += Raise;
                position.DeferExchanger?.ChangedEvent.AddListener(this);
                var symbol = position.Symbol;
                if (!_symbolHandlers.ContainsKey(symbol))
                {
                    // Captures the symbol and ignores the quote type, so any quote change of the
                    // symbol leads to a recalculation of all its positions.
                    Action<QuoteType> handler = _ => OnQuotesChanged(symbol);
                    _symbolHandlers.Add(symbol, handler);
                    symbol.QuotesChanged += handler;
                    _quoteSubscriptions.Add(symbol, _spotQuoteSubscriptionManager.SubscribeToSymbols(new[] { symbol }));
                }

                Raise(position);
            }
        }

        public void OnItemsRemoved(IReadOnlyCollection<IPosition> items)
        {
            foreach (var position in items)
            {
                position.Updated -= Raise;
                position.DeferExchanger?.ChangedEvent.RemoveListener(this);
                var symbol = position.Symbol;
                // Reads the repository's current positions, so the symbol is released only when
                // none of them still has it. With two EURUSD positions, removing one keeps the
                // handler and the subscription, and removing the second drops both.
                if (_positionRepository.Positions.All(p => p.Symbol != symbol) && _symbolHandlers.TryGetValue(symbol, out var handler))
                {
                    symbol.QuotesChanged -= handler;
                    _symbolHandlers.Remove(symbol);
                    _quoteSubscriptions[symbol].Unsubscribe();
                    _quoteSubscriptions.Remove(symbol);
                }
            }
        }

        private void OnQuotesChanged(ISymbol symbol)
        {
            // ToArray takes a snapshot, so a listener that changes the repository while handling
            // the event does not disturb the loop.
            foreach (var position in _positionRepository.Positions.Where(p => p.Symbol == symbol).ToArray())
            {
                Raise(position);
            }
        }

        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            // An exchanger without a rate (as one disconnected, while the deposit asset is unknown) gives nothing to calculate.
            if (!deferExchanger.CanExchange)
            {
                return;
            }

            foreach (var position in _positionRepository.Positions.Where(p => p.DeferExchanger == deferExchanger).ToArray())
            {
                Raise(position);
            }
        }

        private void Raise(IPosition position)
        {
            RecalculationNeeded?.Invoke(position);
        }

        public void Dispose()
        {
            // Repository events stop first, so no add or remove rehooks anything during teardown.
            // OnCollectionCleared releases only the symbols, so each position is unhooked here.
            _positionRepository.Positions.ItemsEvents.RemoveListener(this);
            foreach (var position in _positionRepository.Positions)
            {
                position.Updated -= Raise;
                position.DeferExchanger?.ChangedEvent.RemoveListener(this);
            }

            OnCollectionCleared();
        }
    }
}
