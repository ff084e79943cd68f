/*
 * Backs the "include in watchlist" toggle for one symbol. On construction it captures the current
 * watchlist if it is dynamic, subscribes to its symbol changes and sets IsIncluded from whether
 * the symbol is in it. ToggleIsIncludedCommand then removes or adds the symbol through the
 * watchlist manager, and records an analytic event when it adds one. With no dynamic watchlist,
 * the command instead waits for the popular-markets watchlist, duplicates it with this symbol and
 * makes the copy current. Dispose drops the subscription and cancels a pending wait.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Extensions;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using LoggerFactory = Core.Tools.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.ViewModels.Apps.TradeApp
{
	public sealed class IncludableSymbolViewModel : ViewModel, IIncludableSymbolViewModel, ISymbolsChangedEventListener
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("IncludableSymbolViewModel");

		private readonly IAnalyticService _analyticService;

		private readonly string _assetClassName;
		private readonly ICurrentWatchlistRepository _currentWatchlistRepository;

		private readonly IDuplicateWatchlistService _duplicateWatchlistService;
		private readonly IDynamicWatchlistModel _dynamicWatchlistModel;
		/// <summary>
		/// Holds IsIncluded; it is created with this view model as owner and disposed in Dispose.
		/// </summary>
		private readonly IMobileThreadSafeField<bool> _isIncludedIntoWatchlist;
		private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;
		/// <summary>
		/// Its PublicToken bounds the wait for the popular-markets repository; Dispose cancels it.
		/// </summary>
		private readonly IPrivateCancellationToken _privateCancellationToken;
		private readonly string _symbolName;

		private readonly IWatchlistManagerService _watchlistManagerService;

		public IncludableSymbolViewModel(string symbolName,
			string assetClassName,
			ICurrentWatchlistRepository currentWatchlistRepository,
			IWatchlistManagerService watchlistManagerService,
			IDuplicateWatchlistService duplicateWatchlistService,
			IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
			IAnalyticService analyticService,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_watchlistManagerService = watchlistManagerService;
			_duplicateWatchlistService = duplicateWatchlistService;
			_analyticService = analyticService;
			_popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
			_symbolName = symbolName;
			_assetClassName = assetClassName;
			_currentWatchlistRepository = currentWatchlistRepository;
			_isIncludedIntoWatchlist = MobileThreadSafeFields.CreateMutable<bool>(this);
			// Read once here, so if Current changes later this instance keeps the value seen now;
			// while it is null, every toggle takes the duplication path.
			_dynamicWatchlistModel = _currentWatchlistRepository.Current as IDynamicWatchlistModel;
			// Registering lets OnSymbolsChanged refresh IsIncluded when the list changes
			// elsewhere; the same instance is removed in Dispose.
			_dynamicWatchlistModel?.SymbolsChangedEvent.AddListener(this, true);
			ToggleIsIncludedCommand = new AsyncMobileRelayCommand(ToggleIsIncludedIntoWatchlist);
			_privateCancellationToken = privateCancellationTokenFactory.Create();

			// Sets the starting state before any symbol change is reported.
			UpdateIsSelected();
		}

		public bool IsIncluded
		{
			get => _isIncludedIntoWatchlist.Get();
			private set => _isIncludedIntoWatchlist.Set(value);
		}

		public IAsyncMobileCommand ToggleIsIncludedCommand { get; }

		void ISymbolsChangedEventListener.OnSymbolsChanged(string watchlistName) => UpdateIsSelected();

		private void UpdateIsSelected()
		{
			// With no dynamic model the left side is null, and the == true comparison turns that
			// case into false.
			IsIncluded = _dynamicWatchlistModel?.Symbols.Contains(_symbolName) == true;
		}

		private async Task ToggleIsIncludedIntoWatchlist()
		{
			// There is no dynamic watchlist to edit, so one is built from popular markets instead.
			if (_dynamicWatchlistModel == null)
			{
				await TryDuplicateWatchlist();
			}
			else if (IsIncluded)
			{
				// IsIncluded is not set directly here or in the add branch; it changes only
				// through OnSymbolsChanged.
				_watchlistManagerService.RemoveSymbolFromWatchlist(_dynamicWatchlistModel, _symbolName);
			}
			else
			{
				_watchlistManagerService.AddSymbolToWatchlist(_dynamicWatchlistModel, _symbolName);
				var numberOfSymbolsAfterAdd = _dynamicWatchlistModel.Symbols.Length + 1;
				WatchlistSymbolAddedAnalyticEvent analyticEvent =
					new WatchlistSymbolAddedAnalyticEvent("findSymbolScreen", numberOfSymbolsAfterAdd, _assetClassName, _symbolName);

				// Only additions are tracked; removal and duplication send no analytic event.
				_analyticService.Track(analyticEvent);
			}
		}

		private async Task TryDuplicateWatchlist()
		{
			try
			{
				// Cancellation, including from Dispose, ends the attempt quietly without
				// duplicating anything.
				await _popularMarketsWatchlistRepository.ReadyAsync(_privateCancellationToken.PublicToken);
			}
			catch (OperationCanceledException)
			{
				return;
			}

			IWatchlistModel watchlistModel = _popularMarketsWatchlistRepository.WatchlistModel;
			// The copy is seeded with this symbol; a null result leaves the current watchlist
			// unchanged.
			IDynamicWatchlistModel duplicatedWatchlist = await _duplicateWatchlistService.DuplicateAsync(watchlistModel, new[] { _symbolName });
			if (duplicatedWatchlist == null)
			{
				return;
			}

			_logger.Info($"TryDuplicateWatchlist. Setting current watchlist to {duplicatedWatchlist}");

			_currentWatchlistRepository.Current = duplicatedWatchlist;
		}

		public void Dispose()
		{
			// Unsubscribes first, so no late change notification writes IsIncluded after its field
			// is disposed.
			_dynamicWatchlistModel?.SymbolsChangedEvent.RemoveListener(this);
			_privateCancellationToken.Cancel();
			_isIncludedIntoWatchlist.Dispose();
			ToggleIsIncludedCommand.Dispose();
		}
	}
}
