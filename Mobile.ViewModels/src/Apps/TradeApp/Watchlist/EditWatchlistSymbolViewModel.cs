/*
 * Edit-mode row for one watchlist symbol, built on WatchlistSymbolViewModelBase. It owns an
 * IncludableSymbolViewModel for the row's symbol and handles drag reordering.
 * TrySetSortOrderBefore and TrySetSortOrderAfter write the new sort order onto the wrapped item
 * and then ask the watchlist manager to move the symbol relative to a target symbol. Both return
 * false without changing anything when the manager is not ready or the current watchlist is not
 * dynamic.
 */
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Extensions;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Symbols;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	[Export(InstanceKind.PerDependency, typeof(IEditWatchlistSymbolViewModel))]
	public sealed class EditWatchlistSymbolViewModel : WatchlistSymbolViewModelBase, IEditWatchlistSymbolViewModel
	{
		private readonly ICurrentWatchlistRepository _currentWatchlistRepository;

		private readonly IWatchlistManagerService _watchlistManagerService;

		public EditWatchlistSymbolViewModel(IWatchlistSymbolWrapper watchlistSymbol,
			IDailyChangeValueSourceViewModelFactory dailyChangeValueSourceViewModelFactory,
			ISymbolStateDescriptionService stateDescriptionService,
			ICurrentWatchlistRepository currentWatchlistRepository,
			IWatchlistManagerService watchlistManagerService,
			IIncludableSymbolViewModelFactory includableSymbolViewModelFactory,
			IWatchlistSymbolSpotQuotesSubscriberFactory watchlistSymbolSpotQuotesSubscriberFactory)
			: base(watchlistSymbol, dailyChangeValueSourceViewModelFactory, stateDescriptionService, watchlistSymbolSpotQuotesSubscriberFactory)
		{
			_currentWatchlistRepository = currentWatchlistRepository;
			_watchlistManagerService = watchlistManagerService;
			// May be null, in which case both names passed on are null.
			var symbolModel = watchlistSymbol.WatchlistSymbolItem.TryGetSymbolModel();
			IncludableSymbolViewModel = includableSymbolViewModelFactory.Create(symbolModel?.Name, symbolModel?.AssetClass.Name);
		}

		/// <summary>
		/// Re-read on each access, so reordering targets whatever watchlist is current at that
		/// moment.
		/// </summary>
		private IDynamicWatchlistModel CurrentWatchlistModel => _currentWatchlistRepository.Current as IDynamicWatchlistModel;

		public IIncludableSymbolViewModel IncludableSymbolViewModel { get; }

		public bool TrySetSortOrderBefore(int sortOrder, string targetSymbol)
		{
			var watchlistManagerService = _watchlistManagerService;
			// Returning false lets the caller restore the displayed order, as
			// EditWatchlistViewModel.Move does by refreshing its collection.
			if (watchlistManagerService.IsNotReady() || CurrentWatchlistModel == null)
			{
				return false;
			}

			// Written on the wrapped item itself, before the manager call that moves the symbol
			// inside the watchlist.
			SymbolWrapper.WatchlistSymbolItem.SortOrder = sortOrder;
			_watchlistManagerService.MoveSymbolInWatchlistBefore(CurrentWatchlistModel, SymbolName, targetSymbol);

			return true;
		}

		public bool TrySetSortOrderAfter(int sortOrder, string targetSymbol)
		{
			var watchlistManagerService = _watchlistManagerService;
			if (watchlistManagerService.IsNotReady() || CurrentWatchlistModel == null)
			{
				return false;
			}

			SymbolWrapper.WatchlistSymbolItem.SortOrder = sortOrder;
			_watchlistManagerService.MoveSymbolInWatchlistAfter(CurrentWatchlistModel, SymbolName, targetSymbol);

			return true;
		}

		public override void Dispose()
		{
			// The child is disposed before base cleanup, which releases its watchlist subscription
			// and cancellation token.
			IncludableSymbolViewModel.Dispose();
			base.Dispose();
		}
	}
}
