/*
 * Screen model for editing the current watchlist. It mirrors the repository's symbol wrappers into
 * a collection of row view models sorted by SortOrder and exposes that collection to the UI
 * through a UI-thread wrapper. It re-sorts whenever the repository reports a change in symbol
 * order. Move turns a drag from one index to another into a before or after request on the dragged
 * row.
 */
using System;
using System.Linq;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Watchlist;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Services.Analytic;
using Core.Container.Attributes;
using Core.Container;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	[Export(InstanceKind.PerDependency, typeof(IEditWatchlistViewModel))]
	[Export(InstanceKind.PerDependency, typeof(EditWatchlistViewModel))]
	public class EditWatchlistViewModel : ViewModel, IEditWatchlistViewModel
	{
		private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
		private readonly ISortedViewModelCollection<IEditWatchlistSymbolViewModel> _sortedItems;

		public EditWatchlistViewModel(IFactory<IWatchlistSymbolWrapper, IEditWatchlistSymbolViewModel> watchlistItemViewModelFactory,
			ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IAddSymbolsCommand addSymbolsCommand)
		{
			_currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;

			AddSymbolsCommand = addSymbolsCommand;

			// Rows are matched to models by reference equality on SymbolWrapper, and ordering
			// compares SortOrder alone.
			_sortedItems = viewModelCollectionFactory.CreateSorted<IWatchlistSymbolWrapper, IEditWatchlistSymbolViewModel>(_currentWatchlistSymbolRepository.Items,
				watchlistItemViewModelFactory.Create,
				(model, viewModel) => viewModel.SymbolWrapper == model,
				new ItemsRelayComparer<IEditWatchlistSymbolViewModel>((firstViewModel, secondViewModel) => firstViewModel.SortOrder.CompareTo(secondViewModel.SortOrder)));

			Items = _sortedItems.AsUIThreadCollection();

			_currentWatchlistSymbolRepository.SymbolsOrderChanged += OnSymbolOrderChanged;
		}

		public UIThreadCollection<IEditWatchlistSymbolViewModel> Items { get; }

		public IAddSymbolsCommand AddSymbolsCommand { get; }

		/// <summary>
		/// Indices refer to the sorted collection, and dropIndex becomes the dragged row's new
		/// SortOrder. Dragging down (dragIndex &lt; dropIndex) places the row after the target;
		/// otherwise, including equal indices, it goes before. For example, dragging index 1 to 4
		/// calls TrySetSortOrderAfter(4, name of the row at 4). A refused move refreshes the
		/// collection so the display returns to the stored order.
		/// </summary>
		public void Move(int dragIndex, int dropIndex)
		{
			IEditWatchlistSymbolViewModel dragItem = _sortedItems.ElementAt(dragIndex);
			IEditWatchlistSymbolViewModel dropItem = _sortedItems.ElementAt(dropIndex);

			if (dragIndex < dropIndex)
			{
				if (dragItem.TrySetSortOrderAfter(dropIndex, dropItem.SymbolWrapper.WatchlistSymbolItem.Name) == false)
				{
					_sortedItems.Refresh();
				}
			}
			else
			{
				if (dragItem.TrySetSortOrderBefore(dropIndex, dropItem.SymbolWrapper.WatchlistSymbolItem.Name) == false)
				{
					_sortedItems.Refresh();
				}
			}
		}

		// ITitleProvider impl
		public string Title => MobileStrings.EditWatchlist;

		public string AnalyticScreenId => "EditWatchList";

		private void OnSymbolOrderChanged()
		{
			// Picks up SortOrder values written on rows by Move and by the repository.
			_sortedItems.Sort();
		}

		public void Dispose()
		{
			// Unsubscribes first, so a later order change no longer triggers a sort.
			_currentWatchlistSymbolRepository.SymbolsOrderChanged -= OnSymbolOrderChanged;
			Items.Dispose();
			AddSymbolsCommand.Dispose();
		}
	}
}
