/*
 * Keeps one quote subscription per symbol name and relays quotes through the message dispatcher.
 * An UpdateSymbolSubscriptionsMessage asks the provider for subscriptions to names not yet held.
 * Successful subscriptions are stored and hooked for quote changes, and their current quotes are
 * sent in one batch. Each later quote change is sent as its own message and raises Tick. Dispose
 * cancels pending requests and disposes every stored subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.Messages.SymbolsApi;
using Mobile.Domain.Promises;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <inheritdoc cref="IBigSymbolSubscriptionController"/>
    public class BigSymbolSubscriptionController : IBigSymbolSubscriptionController
    {
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly IBigSymbolProvider _bigSymbolProvider;
        /// <summary>
        /// Keyed by symbol name; holds only the subscriptions this controller owns and must
        /// dispose.
        /// </summary>
        private readonly Dictionary<string, IBigSymbolSubscription> _subscriptions = new Dictionary<string, IBigSymbolSubscription>();
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        public BigSymbolSubscriptionController(IMessageDispatcher messageDispatcher, IBigSymbolProvider bigSymbolProvider)
        {
            _messageDispatcher = messageDispatcher;
            _bigSymbolProvider = bigSymbolProvider;
            _messageDispatcher.Subscribe<UpdateSymbolSubscriptionsMessage>(OnUpdateSubscriptions);
        }

        public event Action Tick;

        private void OnUpdateSubscriptions(UpdateSymbolSubscriptionsMessage message)
        {
            // Names already held or repeated in the message are dropped; for example, [A, B, B]
            // with A already held requests only [B].
            var symbolNames = message.SymbolNames.Where(name => !_subscriptions.ContainsKey(name)).Distinct().ToArray();
            if (symbolNames.Length > 0)
                _bigSymbolProvider.GetSeveralSubscriptions(symbolNames, _cancellation.Token).Completed += OnSubscribed;
        }

        private void OnSubscribed(MultiPromiseResult<BigSymbolSubscriptionPromiseResult> result)
        {
            var quotes = new List<SymbolQuoteData>();
            foreach (var subscription in result.Results.Where(r => r != null && r.Succeed).Select(r => r.Subscription))
            {
                // The same name can arrive twice when two overlapping requests both complete, and
                // results landing after Dispose would otherwise be kept; both are disposed at
                // once.
                if (_cancellation.IsCancellationRequested || _subscriptions.ContainsKey(subscription.SymbolName))
                {
                    subscription.Dispose();
                    continue;
                }

                _subscriptions.Add(subscription.SymbolName, subscription);
                subscription.QuoteChanged += OnQuoteChanged;
                // Symbols without a full quote yet are still kept, and their quotes are reported
                // later through OnQuoteChanged.
                if (subscription.Quote != null)
                    quotes.Add(subscription.Quote);
            }

            if (quotes.Count > 0)
                _messageDispatcher.Send(new UpdatedSymbolSubscriptionsDataMessage(quotes.ToArray()));
        }

        private void OnQuoteChanged(IBigSymbolSubscription subscription)
        {
            _messageDispatcher.Send(new ChangedSymbolQuotesDataMessage(subscription.Quote));
            Tick?.Invoke();
        }

        public void Dispose()
        {
            _messageDispatcher.Unsubscribe<UpdateSymbolSubscriptionsMessage>(OnUpdateSubscriptions);
            _cancellation.Cancel();
            foreach (var subscription in _subscriptions.Values)
            {
                subscription.QuoteChanged -= OnQuoteChanged;
                subscription.Dispose();
            }
            _subscriptions.Clear();
        }
    }
}
