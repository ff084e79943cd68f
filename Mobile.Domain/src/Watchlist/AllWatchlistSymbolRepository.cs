/*
 * Gathers the names of the symbols in every cloud watchlist plus the popular market symbols, loads
 * their models, and keeps only the enabled, unarchived ones. The Changed event fires on readiness
 * changes of the two popular sources, on changes to the enabled popular symbols, on changes to the
 * cloud list collection, and on symbol changes inside any cloud watchlist. For the watchlist-level
 * changes, the instance registers itself as a listener on each watchlist as lists are added and
 * removes itself as they are removed. Dispose reverses every subscription, starting with the
 * per-watchlist listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
// ReSharper disable RedundantUsingDirective
// ReSharper disable ArrangeRedundantParentheses
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Domain.Watchlist
{
	[Export(InstanceKind.Transient, typeof(IAllWatchlistSymbolRepository))]
	public class AllWatchlistSymbolRepository : IAllWatchlistSymbolRepository, ISymbolsChangedEventListener
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AllWatchlistSymbolRepository");

		private readonly ICloudWatchlistRepository _cloudWatchlistRepository;
		private readonly ILazyPopularLightSymbolRepository _lazyPopularLightSymbolRepository;
		private readonly IPopularMarketsPerCountryRepository _popularMarketsPerCountryRepository;
		private readonly ISymbolRepository _symbolRepository;

		public AllWatchlistSymbolRepository(IPopularMarketsPerCountryRepository popularMarketsPerCountryRepository, ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository, ISymbolRepository symbolRepository, ICloudWatchlistRepository cloudWatchlistRepository)
		{
			_popularMarketsPerCountryRepository = popularMarketsPerCountryRepository;
			_lazyPopularLightSymbolRepository = lazyPopularLightSymbolRepository;
			_symbolRepository = symbolRepository;
			_cloudWatchlistRepository = cloudWatchlistRepository;

			_lazyPopularLightSymbolRepository.IsReadyChanged += RaiseChanged;
			_popularMarketsPerCountryRepository.IsReadyChanged += RaiseChanged;

			_lazyPopularLightSymbolRepository.EnabledSymbols.Changed += RaiseChanged;
			_cloudWatchlistRepository.Watchlists.Changed += RaiseChanged;

			_cloudWatchlistRepository.Watchlists.ItemsAdded += SubscribeForWatchlistsSymbolsChanged;
			_cloudWatchlistRepository.Watchlists.ItemsRemoved += UnsubscribeFromWatchlistsSymbolsChanged;
			// ItemsAdded only covers lists added later, so lists already present are subscribed
			// here.
			SubscribeForWatchlistsSymbolsChanged(_cloudWatchlistRepository.Watchlists);
		}

		public async Task<IReadOnlyCollection<ISymbol>> TryGetSymbolsAsync(IPublicCancellationToken cancellationToken)
		{
			// Starts the popular load before waiting, because the wait below includes this
			// repository's readiness.
			_lazyPopularLightSymbolRepository.LoadPopularSymbolsIfNeeded();

			// Waits until the lazy popular repository, the symbol repository and the per-country
			// repository are all ready, or until cancellation.
			await ReadyStatusAsyncAwaiter.ReadyAsync(cancellationToken, _lazyPopularLightSymbolRepository, _symbolRepository, _popularMarketsPerCountryRepository);

			var popularSymbolNames = GetPopularMarketSymbolNames();
			// Union removes duplicates and keeps watchlist names first. For example, watchlist
			// names {A, B} and popular names {B, C} give [A, B, C].
			var symbolNames = GetWatchListSymbolNames().Union(popularSymbolNames).ToArray();

			var result = await _symbolRepository.GetSeveralSymbolModelsByNames(symbolNames, cancellationToken);

			// Only the Other error leads to an empty result; any other error value falls through
			// and uses SymbolModels as returned.
			if (result.Error == GetSymbolError.Other)
			{
				// do not log if symbols repository is not ready
				if (_symbolRepository.IsReady)
				{
					_logger.Info($"Symbols: {string.Join(",", symbolNames)}. Error: {result.Error}, {result.ErrorDescription}");
					_logger.DevError("Failed to get several symbol models by names");
				}
				// Returns an empty array rather than null, so callers can always enumerate the
				// result.
				return new ISymbol[0];
			}

			// Disabled or archived symbols are dropped even when they appear in a watchlist.
			var enabledAndUnarchivedSymbols = result.SymbolModels
				.Where(s => s.IsEnabled && !s.IsArchived)
				.ToArray();
			return enabledAndUnarchivedSymbols;
		}

		private IEnumerable<string> GetPopularMarketSymbolNames()
		{
			// Prefers the per-country popular names and falls back to the lazy repository's
			// enabled symbols when that list is empty.
			var popularSymbols = _popularMarketsPerCountryRepository.GetSymbolNames();
			if (!popularSymbols.Any())
			{
				popularSymbols = _lazyPopularLightSymbolRepository.EnabledSymbols.Select(s => s.Name);
			}

			return popularSymbols;
		}

		public event Action Changed;
		/// <summary>
		/// Called by each subscribed watchlist's SymbolsChangedEvent. The key is ignored and every
		/// change is forwarded as Changed.
		/// </summary>
		public void OnSymbolsChanged(string key)
		{
			RaiseChanged();
		}

		private void RaiseChanged()
		{
			Changed.Raise();
		}

		private IEnumerable<string> GetWatchListSymbolNames()
		{
			// Flattens the symbols of all cloud lists; duplicates across lists remain until the
			// Union in TryGetSymbolsAsync.
			return _cloudWatchlistRepository.Watchlists.SelectMany(watchlistModel => watchlistModel.Symbols);
		}

		private void SubscribeForWatchlistsSymbolsChanged(IEnumerable<IDynamicWatchlistModel> watchlists)
		{
			foreach (var watchlistModel in watchlists)
			{
				watchlistModel.SymbolsChangedEvent.AddListener(this, true);
			}
		}

		private void UnsubscribeFromWatchlistsSymbolsChanged(IEnumerable<IDynamicWatchlistModel> watchlists)
		{
			foreach (var watchlistModel in watchlists)
			{
				watchlistModel.SymbolsChangedEvent.RemoveListener(this);
			}
		}

		public void Dispose()
		{
			// Removes this listener from each watchlist currently in the collection before
			// detaching the collection-level handlers.
			UnsubscribeFromWatchlistsSymbolsChanged(_cloudWatchlistRepository.Watchlists);

			_lazyPopularLightSymbolRepository.IsReadyChanged -= RaiseChanged;
			_popularMarketsPerCountryRepository.IsReadyChanged -= RaiseChanged;

			_lazyPopularLightSymbolRepository.EnabledSymbols.Changed -= RaiseChanged;
			_cloudWatchlistRepository.Watchlists.Changed -= RaiseChanged;

			_cloudWatchlistRepository.Watchlists.ItemsAdded -= SubscribeForWatchlistsSymbolsChanged;
			_cloudWatchlistRepository.Watchlists.ItemsRemoved -= UnsubscribeFromWatchlistsSymbolsChanged;
		}
	}
}
