/*
 * Creates view-model collections over repository items, optionally wrapped in a sorted collection.
 * Every overload builds a ViewModelCollection. The sorted overloads hand it to
 * SortedViewModelCollection with the comparer, the optional sorting property names and the
 * main-thread dispatcher given at construction. Overloads differ only in whether an equaler and
 * sorting properties are passed and whether view models are disposed on removal.
 */
using System;
using System.ComponentModel;
using Core.Tools.Threading;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// The collections follow the repository's events on the thread that raises them, whatever
    /// thread kind is asked for.
    /// </summary>
    public class ViewModelCollectionFactory : IViewModelCollectionFactory
    {
        /// <summary>
        /// May be null when the factory is built without one, and is passed unchanged to every
        /// sorted collection.
        /// </summary>
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public ViewModelCollectionFactory(IMainThreadDispatcher mainThreadDispatcher = null)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public IViewModelCollection<TViewModel> Create<TModel, TViewModel>(IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler) where TViewModel : IDisposable
        {
            // An equaler of null makes removal compare models by their default equality.
            return new ViewModelCollection<TModel, TViewModel>(sourceCollection, viewModelFactory, equaler);
        }

        public IViewModelCollection<TViewModel> Create<TModel, TViewModel>(IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler, ThreadKind threadKind) where TViewModel : IDisposable
        {
            // Builds exactly what the overload without threadKind builds.
            return new ViewModelCollection<TModel, TViewModel>(sourceCollection, viewModelFactory, equaler);
        }

        public ISortedViewModelCollection<TViewModel> CreateSorted<TViewModel>(IViewModelCollection<TViewModel> viewModelCollection, IItemsComparer<TViewModel> comparer,
            params string[] sortingProperties) where TViewModel : INotifyPropertyChanged, IDisposable
        {
            // The given collection is wrapped as it is, and the sorting property names are passed
            // through, possibly empty.
            return new SortedViewModelCollection<TViewModel>(viewModelCollection, comparer, _mainThreadDispatcher, sortingProperties);
        }

        public ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            IItemsComparer<TViewModel> comparer, params string[] sortingProperties) where TViewModel : INotifyPropertyChanged, IDisposable
        {
            // The inner collection uses default equality and disposes removed view models.
            return new SortedViewModelCollection<TViewModel>(new ViewModelCollection<TModel, TViewModel>(sourceCollection, viewModelFactory), comparer, _mainThreadDispatcher, sortingProperties);
        }

        public ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler, IItemsComparer<TViewModel> comparer) where TViewModel : INotifyPropertyChanged, IDisposable
        {
            // No sorting property names are passed here.
            return new SortedViewModelCollection<TViewModel>(new ViewModelCollection<TModel, TViewModel>(sourceCollection, viewModelFactory, equaler), comparer, _mainThreadDispatcher);
        }

        public ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler, IItemsComparer<TViewModel> comparer, ThreadKind threadKind) where TViewModel : INotifyPropertyChanged, IDisposable
        {
            // Gives the same result as the overload without threadKind.
            return new SortedViewModelCollection<TViewModel>(new ViewModelCollection<TModel, TViewModel>(sourceCollection, viewModelFactory, equaler), comparer, _mainThreadDispatcher);
        }

        public IViewModelCollection<TViewModel> Create<TModel, TViewModel>(IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory)
            where TViewModel : IDisposable
        {
            // Removed view models are disposed, and models are matched by default equality.
            return new ViewModelCollection<TModel, TViewModel>(sourceCollection, viewModelFactory);
        }

        public IViewModelCollection<TViewModel> CreateCollectionWithoutViewModelDispose<TModel, TViewModel>(IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory)
        {
            // Passes neither an equaler nor disposal: removed view models are only dropped, and
            // the view model type need not be disposable.
            return new ViewModelCollection<TModel, TViewModel>(sourceCollection, viewModelFactory, null, false);
        }
    }
}
