/*
 * Holds the currently selected watchlist on the main thread, persists its key and name to a
 * memento, and relays the current list's symbol and sort-order changes. Until popular markets and
 * the cloud watchlists are both ready, Current comes from SetDefaultWatchlist. After that, every
 * change in cloud lists or readiness runs UpdateState. UpdateState picks the cloud list whose key
 * matches the memento, otherwise the popular markets list, and then updates IsReady. The Current
 * setter moves subscriptions from the old list to the new one, saves the selection, and raises
 * CurrentChanged.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Watchlist
{
	[Export(InstanceKind.Singleton, typeof(ICurrentWatchlistRepository))]
	public class CurrentWatchlistRepository : ReadyStatusProviderBase, ICurrentWatchlistRepository, ISymbolsChangedEventListener, IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CurrentWatchlistRepository");
		private readonly CachedWatchlistModel _cachedWatchlistModel;
		private readonly ICloudWatchlistRepository _cloudWatchlistRepository;

		private readonly LastSelectedWatchlistMemento _memento;
		private readonly IPersistenceService _persistenceService;
		private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;
		/// <summary>
		/// Captured once at construction and reused whenever the selection falls back to popular
		/// markets.
		/// </summary>
		private readonly IWatchlistModel _popularWatchlist;
		/// <summary>
		/// Read and written only through Current, whose accessors assert the main thread.
		/// </summary>
		private IWatchlistModel _current;

		public CurrentWatchlistRepository(
			IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
			ICloudWatchlistRepository cloudWatchlistRepository,
			LastSelectedWatchlistMemento memento,
			CachedWatchlistModel cachedWatchlistModel,
			IPersistenceService persistenceService)
		{
			ThreadAssert.IsMain();
			_popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
			_memento = memento;
			_cachedWatchlistModel = cachedWatchlistModel;
			_persistenceService = persistenceService;
			_cloudWatchlistRepository = cloudWatchlistRepository;
			_popularWatchlist = _popularMarketsWatchlistRepository.WatchlistModel;
			// Until popular markets and the cloud lists are ready, the cached list is shown;
			// IsReadyChanged runs UpdateState later.
			if (!AreDependenciesReady)
			{
				SetDefaultWatchlist();
			}
			else
			{
				UpdateState();
			}

			_cloudWatchlistRepository.Watchlists.Changed += UpdateState;
			_popularMarketsWatchlistRepository.IsReadyChanged += UpdateState;
			_cloudWatchlistRepository.IsReadyChanged += UpdateState;
		}

		/// <summary>
		/// Both sources must be ready; either one alone is not enough.
		/// </summary>
		private bool AreDependenciesReady => _popularMarketsWatchlistRepository.IsReady && _cloudWatchlistRepository.IsReady;

		public event Action CurrentChanged;

		public IWatchlistModel Current
		{
			get
			{
				ThreadAssert.IsMain();
				return _current;
			}
			set
			{
				ThreadAssert.IsMain();
				// Interface references compare by identity, so assigning the same instance skips
				// resubscribing, saving and the CurrentChanged event.
				if (_current == value)
				{
					return;
				}

				// This must run before _current changes, because UnsubscribeCurrent reads Current
				// to detach from the old list.
				UnsubscribeCurrent();
				SaveToMemento(value);
				_current = value;
				SubscribeCurrent();

				CurrentChanged?.Invoke();
			}
		}

		public event Action SortOrderChanged;

		public event Action SymbolsChanged;

		void ISymbolsChangedEventListener.OnSymbolsChanged(string key)
		{
			SymbolsChanged?.Invoke();
		}

		private void SaveToMemento(IWatchlistModel value)
		{
			var key = value.NotNull().Key;
			var name = value.NotNull().Name;

			// Writes the memento and requests a save only when the key or the name actually
			// differs; SaveAsync is not awaited.
			if (_memento.SelectedWatchlistKey != key || _memento.SelectedWatchlistName != name)
			{
				_memento.SelectedWatchlistKey = key;
				_memento.SelectedWatchlistName = name;
				_persistenceService.SaveAsync();
			}
		}

		/// <summary>
		/// Ready once popular markets and the cloud lists are, after Current has been chosen from the loaded lists.
		/// </summary>
		private void UpdateState()
		{
			UpdateCurrent();
			// IsReady is set after UpdateCurrent, so listeners see CurrentChanged for the chosen
			// list before readiness changes.
			IsReady = AreDependenciesReady;
		}

		private void UpdateCurrent()
		{
			if (!AreDependenciesReady)
			{
				return;
			}

			// Searches only the cloud lists for the saved key. When no cloud list matches, the
			// selection falls back to popular markets.
			var nextWatchlist = _cloudWatchlistRepository.Watchlists.FirstOrDefault(wl => wl.Key == _memento.SelectedWatchlistKey);
			if (nextWatchlist == null)
			{
				_logger.Info("UpdateState. Watchlist with key " + _memento.SelectedWatchlistKey + " doesn't exist. Setting Current watchlist to Popular Markets");
				SetPopularMarketWatchlist();
				return;
			}

			_logger.Info("UpdateState. Setting Current watchlist to " + nextWatchlist.Key);
			Current = nextWatchlist;
		}

		/// <summary>
		/// Called only from the constructor, and only while the dependencies are not ready.
		/// </summary>
		private void SetDefaultWatchlist()
		{
			if (string.IsNullOrEmpty(_memento.SelectedWatchlistKey))
			{
				_logger.Info("UpdateState. _memento.SelectedWatchListKey is null. Setting Current watchlist to Popular Markets");
				SetPopularMarketWatchlist();
			}

			Current = _cachedWatchlistModel;
		}

		private void SetPopularMarketWatchlist()
		{
			Current = _popularWatchlist;
		}

		private void SubscribeCurrent()
		{
			Current.NotNull().SymbolsChangedEvent.AddListener(this, true);
			Current.NotNull().SortOrderChanged += OnCurrentWatchListSortOrderChanged;
		}

		private void UnsubscribeCurrent()
		{
			// Current is null before the first assignment, so there is nothing to detach then.
			if (Current == null)
			{
				return;
			}

			Current.SymbolsChangedEvent.RemoveListener(this);
			Current.SortOrderChanged -= OnCurrentWatchListSortOrderChanged;
		}

		private void OnCurrentWatchListSortOrderChanged()
		{
			SortOrderChanged?.Invoke();
		}

		public void Dispose()
		{
			// Detaches from the current list as well as from the three source events subscribed in
			// the constructor.
			UnsubscribeCurrent();

			_cloudWatchlistRepository.Watchlists.Changed -= UpdateState;
			_popularMarketsWatchlistRepository.IsReadyChanged -= UpdateState;
			_cloudWatchlistRepository.IsReadyChanged -= UpdateState;
		}
	}
}
