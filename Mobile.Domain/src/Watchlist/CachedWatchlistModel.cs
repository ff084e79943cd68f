/*
 * Read-only watchlist model built from persisted state: the key and name come from the
 * last-selected memento and the symbols from the watchlist symbols memento. It is a singleton, and
 * the same instance serves as the fallback list in AllWatchlistRepository and
 * CurrentWatchlistRepository.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Domain.Watchlist
{
	[Export(InstanceKind.Singleton, typeof(CachedWatchlistModel))]
	public class CachedWatchlistModel : IWatchlistModel
	{
		private readonly LastSelectedWatchlistMemento _lastSelectedWatchlistMemento;
		private readonly WatchlistSymbolsRootMemento _watchlistSymbolMemento;

		public CachedWatchlistModel(WatchlistSymbolsRootMemento watchlistSymbolMemento, LastSelectedWatchlistMemento lastSelectedWatchlistMemento)
		{
			_watchlistSymbolMemento = watchlistSymbolMemento;
			_lastSelectedWatchlistMemento = lastSelectedWatchlistMemento;
		}

		/// <summary>
		/// Key and Name are read from the memento on every access, so they follow later changes to
		/// the selection.
		/// </summary>
		public string Key => _lastSelectedWatchlistMemento.SelectedWatchlistKey.NotNull();
		public string Name => _lastSelectedWatchlistMemento.SelectedWatchlistName.NotNull();

		/// <summary>
		/// Builds a new array on each access, in the memento's entry order.
		/// </summary>
		public string[] Symbols => _watchlistSymbolMemento.Symbols
			.Select(memento => memento.SymbolName)
			.ToArray();

		/// <summary>
		/// Never editable.
		/// </summary>
		public bool IsEditable => false;

		public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => new Event<ISymbolsChangedEventListener>();

		public event Action SortOrderChanged;
		public event Action<string> NameChanged;
	}
}
