/*
 * Batches quote subscription changes for symbol IDs through an aggregator created with a 200 ms
 * interval. On each aggregator tick it forwards the accumulated unsubscribes and then the
 * subscribes to the spot quote client. SubscribeTo and UnsubscribeFrom only queue changes, so the
 * client sees them at the next tick, not at the call. The Subscribed event is a pass-through to
 * the client's SubscribedTo event.
 */
using System;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Server.Symbol.Quotes;

namespace Mobile.Infrastructure.Server.Quotes
{
    [Export(typeof(IQuoteSubscriptionService))]
    public class OptimizedQuoteSubscriptionService : IQuoteSubscriptionService
    {
        private const int SubscriptionAggregatorInterval = 200;
        private readonly ISubscriptionAggregator<long> _subscriptionAggregator;
        private readonly ISpotQuoteSubscriptionClient _spotQuoteSubscriptionClient;

        public OptimizedQuoteSubscriptionService(ISpotQuoteSubscriptionClient spotQuoteSubscriptionClient, IFactory<TimeSpan, ISubscriptionAggregator<long>> subscriptionAggregatorFactory)
        {
            _spotQuoteSubscriptionClient = spotQuoteSubscriptionClient;
            _subscriptionAggregator = subscriptionAggregatorFactory.Create(TimeSpan.FromMilliseconds(SubscriptionAggregatorInterval));
            // The handler is attached once per instance, and Dispose detaches it so later ticks no
            // longer reach the client.
            _subscriptionAggregator.Tick += OnSubscriptionAggregatorTick;
        }

        public void SubscribeTo(long[] newSymbolIds)
        {
            _subscriptionAggregator.SubscribeTo(newSymbolIds);
        }

        public void UnsubscribeFrom(long[] unusedSymbolIds)
        {
            _subscriptionAggregator.UnsubscribeFrom(unusedSymbolIds);
        }

        public event Action<long[]> Subscribed
        {
            add => _spotQuoteSubscriptionClient.SubscribedTo += value;
            remove => _spotQuoteSubscriptionClient.SubscribedTo -= value;
        }

        private void OnSubscriptionAggregatorTick(SubscriptionAggregatorEventAgrs<long> args)
        {
            // Unsubscribes are sent before subscribes, and each call is skipped when its array is
            // empty. A tick holding only one kind of change therefore makes a single client call.
            if (!args.SymbolsToUnsubscribe.IsEmpty())
            {
                _spotQuoteSubscriptionClient.Unsubscribe(args.SymbolsToUnsubscribe);
            }

            if (args.SymbolsToSubscribe.Any())
            {
                _spotQuoteSubscriptionClient.Subscribe(args.SymbolsToSubscribe);
            }
        }

        public void Dispose()
        {
            _subscriptionAggregator.Tick -= OnSubscriptionAggregatorTick;
        }
    }
}
