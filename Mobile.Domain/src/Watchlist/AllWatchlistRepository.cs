/*
 * Publishes the combined list of watchlists through Items. Once popular markets are ready, the
 * list is the popular markets watchlist followed by the cloud watchlists. Before that, it holds
 * only the cached model. The list is rebuilt on construction and again whenever the cloud order
 * changes, the cloud lists change, or popular markets raises Ready. Dispose detaches the same
 * three handlers.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Domain.Watchlist
{
	[Export(InstanceKind.Transient, typeof(IAllWatchlistRepository))]
	public class AllWatchlistRepository : IAllWatchlistRepository
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AllWatchlistRepository");

		private readonly CachedWatchlistModel _cachedWatchlist;
		private readonly ICloudWatchlistRepository _cloudWatchlistRepository;
		/// <summary>
		/// Backs Items; each rebuild replaces its entire contents through ResetItems.
		/// </summary>
		private readonly ResettableRepositoryItems<IWatchlistModel> _items;
		private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;

		public AllWatchlistRepository(ICloudWatchlistRepository cloudWatchlistRepository, IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository, CachedWatchlistModel cachedWatchlist)
		{
			_cloudWatchlistRepository = cloudWatchlistRepository;
			_popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
			_cachedWatchlist = cachedWatchlist;
			_items = new ResettableRepositoryItems<IWatchlistModel>();

			// Fills the items once up front so Items is populated before any of the subscribed
			// events fire.
			RecreateItemsIfNeeded();

			_cloudWatchlistRepository.OrderChanged += RecreateItemsIfNeeded;
			_cloudWatchlistRepository.Watchlists.Changed += RecreateItemsIfNeeded;
			_popularMarketsWatchlistRepository.Ready += RecreateItemsIfNeeded;
		}

		public void Dispose()
		{
			_cloudWatchlistRepository.OrderChanged -= RecreateItemsIfNeeded;
			_cloudWatchlistRepository.Watchlists.Changed -= RecreateItemsIfNeeded;
			_popularMarketsWatchlistRepository.Ready -= RecreateItemsIfNeeded;
		}

		/// <summary>
		/// Rebuilds and resets the items every time it runs, with no comparison against the
		/// previous contents.
		/// </summary>
		private void RecreateItemsIfNeeded()
		{
			var items = TryRecreateCloudAndSyntheticWatchlists();

			_logger.Info("AllWatchlistRepository.ResetItems");
			_items.ResetItems(items);
		}

		private IEnumerable<IWatchlistModel> TryRecreateCloudAndSyntheticWatchlists()
		{
			if (!_popularMarketsWatchlistRepository.IsReady)
			{
				// Example: before popular markets is ready, Items holds one entry, the cached
				// model taken from the last selection.
				return _cachedWatchlist.AsArray();
			}

			// The popular markets list always comes first. The result is a deferred LINQ sequence
			// that reads the cloud Watchlists when it is enumerated.
			return new[] { _popularMarketsWatchlistRepository.WatchlistModel }.Concat(_cloudWatchlistRepository.Watchlists);
		}

		public IResettableRepositoryItems<IWatchlistModel> Items => _items;
	}
}
