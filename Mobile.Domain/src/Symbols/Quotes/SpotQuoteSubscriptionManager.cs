/*
 * Keeps a reference count per symbol id, so the quote service is asked to subscribe an id only
 * when it is first wanted and to unsubscribe it only when its last holder lets go.
 * SubscribeToSymbols raises the counts, subscribes the new ids and returns a subscription. That
 * subscription carries a promise from the promise manager, and its Unsubscribed event leads back
 * into RemoveSubscription. When the communicator stops being ready, all counts, symbols and
 * pending promises are dropped and the context id moves on, which makes subscriptions handed out
 * earlier inert. Subscribed events from the quote service complete the matching promises, and
 * every entry point asserts the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Threading.Asserts;
using Core.Tools.Extensions;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Application.Configuration;
using Core.Container.Attributes;
using Mobile.Domain.Connection;
using Core.Container;

namespace Mobile.Domain.Symbols.Quotes
{
	[Export(InstanceKind.Singleton, typeof(ISpotQuoteSubscriptionManager))]
	public class SpotQuoteSubscriptionManager : ISpotQuoteSubscriptionManager
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SpotQuoteSubscriptionManager");
		private readonly IServerCommunicator _communicator;
		private readonly ISubscriptionContextIdProvider _contextIdProvider;
		private readonly IQuoteSubscriptionService _quoteSubscriptionService;
		private readonly Lazy<IQuotesUpdatingService> _quotesUpdatingService;
		private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
		
		private readonly ISubscriptionFactory<SymbolSubscriptionKey> _spotQuotesSubscriptionFactory;
		
		private readonly ISpotQuoteSubscriptionPromiseManager _spotQuoteSubscriptionPromiseManager;

		/// <summary>
		/// Symbols whose count is above zero, in the order they were first subscribed; kept in step
		/// with _subscribers.
		/// </summary>
		private readonly List<ISymbol> _subscribedSymbols = new List<ISymbol>();
		/// <summary>
		/// Maps a symbol id to the number of live subscriptions holding it.
		/// </summary>
		private readonly Dictionary<long, int> _subscribers = new Dictionary<long, int>();

		private bool _isDisposed;

		public SpotQuoteSubscriptionManager(ISubscriptionFactory<SymbolSubscriptionKey> spotQuotesSubscriptionFactory,
                                            IQuoteSubscriptionService quoteSubscriptionService,
                                            IServerCommunicator communicator,
                                            IFactory<ISubscriptionContextIdProvider> contextIdProviderFactory,
                                            IShowDevelopmentFeatures showDevelopmentFeatures,
                                            IFactory<ISpotQuoteSubscriptionPromiseManager> spotQuoteSubscriptionPromiseManagerFactory,
                                            Lazy<IQuotesUpdatingService> quotesUpdatingService)
		{
			ThreadAssert.IsMain();
			
			_spotQuotesSubscriptionFactory = spotQuotesSubscriptionFactory;
			_quoteSubscriptionService = quoteSubscriptionService;
			_communicator = communicator;
			_showDevelopmentFeatures = showDevelopmentFeatures;
			_quotesUpdatingService = quotesUpdatingService;
			_spotQuoteSubscriptionPromiseManager = spotQuoteSubscriptionPromiseManagerFactory.Create();

			_contextIdProvider = contextIdProviderFactory.Create();
			
			// This fires on any readiness change, but the handler acts only when the communicator
			// goes not-ready.
			_communicator.IsReadyChanged += OnClearSymbolSubscriptionNeeded;
			_quoteSubscriptionService.Subscribed += OnSpotQuoteSubscribed;
		}

		public ISubscription SubscribeToSymbols(IEnumerable<ISymbol> symbols)
		{
			ThreadAssert.IsMain();
			
			_quotesUpdatingService.Value.EnsureInitialized();

			// This is a live key view of _subscribers, so the later trace lists the ids after this
			// call's additions.
			var excessSubscribedSymbols = _subscribers.Keys;
			var symbolsToSubscribe = symbols.ToArray();
			var symbolsToSubscribeIds = GetIdsForSymbols(symbolsToSubscribe);

			if (_showDevelopmentFeatures.ShowTestTools && _communicator.IsReady == false)
			{
				_logger.Trace("Must be created subscription to: {0}. Subscribed to: {1}. But ReadyMonitor.IsReady: {2}",
					string.Join(",", symbolsToSubscribeIds),
					string.Join(",", excessSubscribedSymbols),
					_communicator.IsReady);
			}

			// When disposed or not ready, nothing is counted and the subscription is keyed to the
			// invalid context id. It is not hooked to RemoveSubscription, so unsubscribing it
			// changes nothing here.
			if (_isDisposed || _communicator.IsReady == false)
			{
				var invalidContextId = _contextIdProvider.GetInvalidContextId();
                return _spotQuotesSubscriptionFactory.Create(new SymbolSubscriptionKey(symbolsToSubscribeIds, invalidContextId));
			}
            
			var needToSubscribeTo = new List<ISymbol>();
			
			// An id repeated in the input is counted once per occurrence. For example, [5, 5] with
			// no prior holders gives a count of 2 but only one service subscribe.
			foreach (var symbol in symbolsToSubscribe)
			{
				if (_subscribers.ContainsKey(symbol.Id))
				{
					_subscribers[symbol.Id]++;
				}
				else
				{
					_subscribers.Add(symbol.Id, 1);
					_subscribedSymbols.Add(symbol);
					needToSubscribeTo.Add(symbol);
				}
			}
			
			if (needToSubscribeTo.Any())
			{
				_quoteSubscriptionService.SubscribeTo(GetIdsForSymbols(needToSubscribeTo));
				
				if (_showDevelopmentFeatures.ShowTestTools)
				{
					_logger.Trace("Created subscription to: {0}. Subscribed to: {1}",
						string.Join(",", symbolsToSubscribeIds),
						string.Join(",", excessSubscribedSymbols));
				}
			}
			
			// The key carries the current context id, and RemoveSubscription ignores keys whose
			// context id no longer matches after a reset.
			var contextId = _contextIdProvider.GetContextId();
			
			// The promise completes when the service reports these ids as subscribed, or at once
			// if the provider already sees all of them as subscribed.
			var subscribedEvent = _spotQuoteSubscriptionPromiseManager.Create(symbolsToSubscribeIds);
            var subscriptionKey = new SymbolSubscriptionKey(symbolsToSubscribeIds, contextId);
            var subscription = _spotQuotesSubscriptionFactory.Create(subscriptionKey, subscribedEvent);
			
			subscription.Unsubscribed += RemoveSubscription;

			return subscription;
		}

		public IList<ISymbol> GetSubscribedSymbols()
		{
			ThreadAssert.IsMain();
			return _subscribedSymbols.ToList();
		}

		private void OnSpotQuoteSubscribed(long[] symbolIds)
		{
			_spotQuoteSubscriptionPromiseManager.RaiseSucceeded(symbolIds);
		}

		private void OnClearSymbolSubscriptionNeeded()
		{
			ThreadAssert.IsMain();
			
			if (_communicator.IsReady)
			{
				return;
			}

			// Moving the context id makes every key issued before this point stale, so later
			// unsubscribes of those keys leave the cleared counts alone.
			_contextIdProvider.Increase();
			_subscribers.Clear();
			_spotQuoteSubscriptionPromiseManager.Clear();
			_subscribedSymbols.Clear();
		}

		private static long[] GetIdsForSymbols(IEnumerable<ISymbol> symbols)
		{
			return symbols.Select(symbol => symbol.Id).ToArray();
		}

		private void RemoveSubscription(ISubscriptionWithEvent<SymbolSubscriptionKey> spotQuotesSubscription, SymbolSubscriptionKey subscriptionKey)
		{
			ThreadAssert.IsMain();
			
			spotQuotesSubscription.Unsubscribed -= RemoveSubscription;
			
			// Counts for a stale key were already cleared by the reset, and decrementing them now
			// would eat into counts held by newer subscriptions.
			if (_isDisposed || subscriptionKey.ContextId != _contextIdProvider.GetContextId())
			{
				return;
			}

			var symbolIds = subscriptionKey.SymbolIds;
			var symbolsToUnsubscribe = new List<long>();

			// Ids missing from _subscribers are skipped. A count going from 2 to 1 keeps the
			// service subscription, while 1 to 0 drops the id and queues it for unsubscribing.
			foreach (var symbolId in symbolIds.Where(s => _subscribers.ContainsKey(s)))
			{
				_subscribers[symbolId]--;

				if (_subscribers[symbolId] != 0)
				{
					continue;
				}
				
				_subscribers.Remove(symbolId);
				var symbol = _subscribedSymbols.FirstOrDefault(x => x.Id == symbolId);
				_subscribedSymbols.Remove(symbol);
				symbolsToUnsubscribe.Add(symbolId);
			}

			if (_showDevelopmentFeatures.ShowTestTools)
			{
				var excessSubscriptions = _subscribers.Select(s => s.Key + ":" + s.Value);

				_logger.Trace("Removed subscription to: {0}. Subscribed to: {1}",
							  string.Join(",", symbolIds),
							  string.Join(",", excessSubscriptions));
			}

			if (symbolsToUnsubscribe.Any())
			{
				// Pending promises for the released ids are cancelled before the service is told
				// to unsubscribe them.
				_spotQuoteSubscriptionPromiseManager.Cancel(symbolsToUnsubscribe);
				_quoteSubscriptionService.UnsubscribeFrom(symbolsToUnsubscribe.ToArray());
			}
		}

		public void Dispose()
		{
			// Unhooks both events, cancels pending promises and sets the flag that makes later
			// subscribe and remove calls take their early paths; the counts are left as they are.
			ThreadAssert.IsMain();
			
			_quoteSubscriptionService.Subscribed -= OnSpotQuoteSubscribed;
			_communicator.IsReadyChanged -= OnClearSymbolSubscriptionNeeded;
			
			_spotQuoteSubscriptionPromiseManager.Clear();
			_isDisposed = true;
		}
	}
}
