/*
 * Creates IncludableSymbolViewModel instances for a given symbol name and asset class. It supplies
 * the watchlist repositories, watchlist services, analytics and cancellation-token factory that
 * the container injects into this factory once. The factory is exported per dependency, so each
 * consumer gets its own factory, and each Create call builds a separate view model that shares
 * those services.
 */
using Mobile.Domain.Analytic;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Core.Container.Attributes;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.TradeApp
{
	[Export(InstanceKind.PerDependency, typeof(IIncludableSymbolViewModelFactory))]
	public class IncludableSymbolViewModelFactory : IIncludableSymbolViewModelFactory
	{
		private readonly IAnalyticService _analyticService;
		private readonly ICurrentWatchlistRepository _currentWatchlistRepository;


		private readonly IDuplicateWatchlistService _duplicateWatchlistService;
		private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

		private readonly IWatchlistManagerService _watchlistManagerService;

		public IncludableSymbolViewModelFactory(ICurrentWatchlistRepository currentWatchlistRepository,
			IWatchlistManagerService watchlistManagerService,
			IDuplicateWatchlistService duplicateWatchlistService,
			IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
			IAnalyticService analyticService,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_currentWatchlistRepository = currentWatchlistRepository;
			_watchlistManagerService = watchlistManagerService;
			_duplicateWatchlistService = duplicateWatchlistService;
			_popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
			_analyticService = analyticService;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		/// <summary>
		/// Each call returns a new view model that subscribes to whichever dynamic watchlist is
		/// current at that moment, and the caller must dispose it. Either name may be null, as
		/// EditWatchlistSymbolViewModel passes when it finds no symbol model; a null symbol name
		/// simply starts as not included.
		/// </summary>
		public IIncludableSymbolViewModel Create(string symbolName, string assetClassName)
		{
			return new IncludableSymbolViewModel(symbolName, assetClassName, _currentWatchlistRepository, _watchlistManagerService,
				_duplicateWatchlistService, _popularMarketsWatchlistRepository, _analyticService, _privateCancellationTokenFactory);
		}
	}
}
