/*
 * Tracks, per symbol id, the promises handed out for spot-quote subscriptions, and completes or
 * cancels them as the subscription manager reports. Create registers one promise under every
 * requested id together with its own cancellation token source. It completes the promise at once
 * when the provider already reports every id as subscribed. RaiseSucceeded completes the pending
 * promises of the reported ids. Cancel, Clear and any promise completion all tear promises down
 * through CleanupCompletedPromise.
 */
using System.Linq;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.Domain.Promises;
using System.Collections.Generic;
using System.Threading;

namespace Mobile.Domain.Symbols.Quotes
{
	[Export(InstanceKind.InstancePerContext, typeof(ISpotQuoteSubscriptionPromiseManager))]
	public class SpotQuoteSubscriptionPromiseManager : ISpotQuoteSubscriptionPromiseManager
	{
		/// <summary>
		/// Holds one token source per outstanding promise; each is cancelled, disposed and removed
		/// when its promise is cleaned up.
		/// </summary>
		private readonly Dictionary<Promise<PromiseResult>, CancellationTokenSource> _cancellationTokenSources = new Dictionary<Promise<PromiseResult>, CancellationTokenSource>();
		private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
		private readonly IIsSymbolSubscribedProvider _isSymbolSubscribedProvider;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IPromiseFactory _promiseFactory;
		
		/// <summary>
		/// Maps a symbol id to the promises waiting on it; a promise appears under each id it was
		/// created for.
		/// </summary>
		private readonly Dictionary<long, ICollection<Promise<PromiseResult>>> _subscribedEvents = new Dictionary<long, ICollection<Promise<PromiseResult>>>();

		public SpotQuoteSubscriptionPromiseManager(IPromiseFactory promiseFactory,
                                                  IIsSymbolSubscribedProvider isSymbolSubscribedProvider,
                                                  ICancellationTokenSourceFactory cancellationTokenSourceFactory,
												  IMainThreadDispatcher mainThreadDispatcher)
		{
			_promiseFactory = promiseFactory;
			_isSymbolSubscribedProvider = isSymbolSubscribedProvider;
			_cancellationTokenSourceFactory = cancellationTokenSourceFactory;
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		public void Clear()
		{
			ThreadAssert.IsMain();
			
			// Cancelling every tracked id first disposes each promise's token source, and only
			// then is the map dropped.
			Cancel(_subscribedEvents.Keys);
			_subscribedEvents.Clear();
		}

		public void RaiseSucceeded(IEnumerable<long> symbolIds)
		{
			ThreadAssert.IsMain();
			
			foreach (var symbolId in symbolIds.ToArray())
			{
				ICollection<Promise<PromiseResult>> subscribedEvents;
				if (_subscribedEvents.TryGetValue(symbolId, out subscribedEvents))
				{
					// Iterates a snapshot. A promise registered under several ids completes on the
					// first of those ids reported here.
					foreach (var promise in subscribedEvents.ToArray().Where(e => e.IsCompleted == false))
					{
						promise.RaiseCompleted(PromiseResult.Success);
					}

					// The id's set is emptied, but its key stays in the map.
					subscribedEvents.Clear();
				}
			}
		}

		public void Cancel(IEnumerable<long> symbolIds)
		{
			ThreadAssert.IsMain();
			
			foreach (var symbolId in symbolIds.ToArray())
			{
				ICollection<Promise<PromiseResult>> subscribedEvents;
				if (_subscribedEvents.TryGetValue(symbolId, out subscribedEvents))
				{
					// A snapshot is needed because CleanupCompletedPromise removes the promise
					// from this same set.
					foreach (var promise in subscribedEvents.ToArray())
					{
						CleanupCompletedPromise(promise);
					}
				}
			}
		}

		public IPromise<PromiseResult> Create(IEnumerable<long> symbolIds)
		{
			ThreadAssert.IsMain();
			
			var cancellationTokenSource = _cancellationTokenSourceFactory.Create();
			var promise = _promiseFactory.Create<PromiseResult>(cancellationTokenSource.Token);

			// Cleanup is posted through the dispatcher instead of running inline, so it runs on
			// the main thread after the completing call.
			promise.OnCompleted(result => _mainThreadDispatcher.ExecuteAsync(() => CleanupCompletedPromise(promise)));
			_cancellationTokenSources.Add(promise, cancellationTokenSource);

			// Stays true only if every id is already subscribed. With no ids at all it stays true,
			// so the promise completes at once.
			var isCompletedSynchronously = true;
			foreach (var symbolId in symbolIds)
			{
				isCompletedSynchronously = isCompletedSynchronously && _isSymbolSubscribedProvider.IsSubscribed(symbolId);
				
				ICollection<Promise<PromiseResult>> subscribedEvents;
				if (_subscribedEvents.TryGetValue(symbolId, out subscribedEvents))
				{
					subscribedEvents.Add(promise);
				}
				else
				{
					_subscribedEvents.Add(symbolId, new HashSet<Promise<PromiseResult>> { promise });
				}
			}

			if (isCompletedSynchronously)
			{
				promise.RaiseCompleted(PromiseResult.Success);
			}

			return promise;
		}

		/// <summary>
		/// A repeated call for the same promise finds no token source and no set entries, so it
		/// changes nothing.
		/// </summary>
		private void CleanupCompletedPromise(Promise<PromiseResult> promise)
		{
			ThreadAssert.IsMain();

			CancellationTokenSource cancellationTokenSource;
			if (_cancellationTokenSources.TryGetValue(promise, out cancellationTokenSource))
			{
				cancellationTokenSource.CancelAndDispose();
				_cancellationTokenSources.Remove(promise);
			}

			foreach (var subscribedEvents in _subscribedEvents.Values)
			{
				subscribedEvents.Remove(promise);
			}
		}
	}
}
