/*
 * Keeps a list of view models built one per item of a resettable repository collection. It builds
 * them at construction and rebuilds the whole list whenever the repository raises Reset. Before
 * each rebuild it disposes the old view models, and afterwards it notifies listeners with a single
 * Reset change. Dispose unsubscribes and disposes the current view models.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Watchlist;
using Core.Tools.Extensions;
using NotifyCollectionChangedEventHandler = System.Collections.Specialized.NotifyCollectionChangedEventHandler;
using NotifyCollectionChangedAction = System.Collections.Specialized.NotifyCollectionChangedAction;
using NotifyCollectionChangedEventArgs = System.Collections.Specialized.NotifyCollectionChangedEventArgs;
using INotifyCollectionChanged = System.Collections.Specialized.INotifyCollectionChanged;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	public class ResettableViewModelCollection<TModel, TViewModel> : IEnumerable<TViewModel>, IDisposable, INotifyCollectionChanged
	{
		private readonly IResettableRepositoryItems<TModel> _repositoryCollection;
		private readonly List<TViewModel> _items = new List<TViewModel>();
		private readonly Func<TModel, TViewModel> _viewModelCreator;

		public ResettableViewModelCollection(IResettableRepositoryItems<TModel> repositoryCollection, Func<TModel, TViewModel> viewModelCreator)
		{
			_repositoryCollection = repositoryCollection;
			_viewModelCreator = viewModelCreator;

			_repositoryCollection.Reset += RepositoryCollectionOnReset;

			RecreateItems();
		}

		public IEnumerator<TViewModel> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		/// <summary>
		/// Only Reset notifications are raised, never individual adds or removes, so bound views
		/// must reload everything.
		/// </summary>
		private void RepositoryCollectionOnReset()
		{
			RecreateItems();

			var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
			CollectionChanged?.Invoke(this, args);
		}

		private void RecreateItems()
		{
			// Old view models are disposed before the list is cleared; the creator then runs again
			// for every repository item, even ones that did not change.
			DisposeItems();

			_items.Clear();
			// An empty repository collection leaves the list empty.
			_items.AddRange(_repositoryCollection.Select(_viewModelCreator));
		}

		private void DisposeItems()
		{
			_items.ForEach(vm => vm.DisposeIfDisposable());
		}

		public void Dispose()
		{
			_repositoryCollection.Reset -= RepositoryCollectionOnReset;
			// The list is not cleared, so enumerating after Dispose still yields the disposed view
			// models.
			DisposeItems();
		}
	}
}
