/*
 * Factory for view-model collections mirrored from repository items: each model is mapped through
 * viewModelFactory, and sorted variants order the result with an IItemsComparer. Overloads that
 * take an equaler are marked Obsolete, so any caller still using them gets a compiler warning
 * pointing to the overloads without an equaler.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    public interface IViewModelCollectionFactory
    {
        [Obsolete("Use overload without equaler")]
        IViewModelCollection<TViewModel> Create<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler)
            where TViewModel : IDisposable;

        /// <summary>
        /// Same as the overload above but also takes a ThreadKind.
        /// </summary>
        [Obsolete("Use overload without equaler")]
        IViewModelCollection<TViewModel> Create<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler, ThreadKind threadKind)
            where TViewModel : IDisposable;

        /// <summary>
        /// Sorts an existing view-model collection; TViewModel must raise PropertyChanged, and
        /// sortingProperties lists the property names relevant to the ordering.
        /// </summary>
        ISortedViewModelCollection<TViewModel> CreateSorted<TViewModel>(IViewModelCollection<TViewModel> viewModelCollection,
            IItemsComparer<TViewModel> comparer, params string[] sortingProperties)
            where TViewModel : INotifyPropertyChanged, IDisposable;

        ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            IItemsComparer<TViewModel> comparer, params string[] sortingProperties)
            where TViewModel : INotifyPropertyChanged, IDisposable;

        [Obsolete("Use overload without equaler")]
        ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler,
            IItemsComparer<TViewModel> comparer)
            where TViewModel : INotifyPropertyChanged, IDisposable;

        [Obsolete("Use overload without equaler")]
        ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler,
            IItemsComparer<TViewModel> comparer, ThreadKind threadKind)
            where TViewModel : INotifyPropertyChanged, IDisposable;

        /// <summary>
        /// Preferred overload; the IDisposable constraint on TViewModel matches the disposable
        /// collection.
        /// </summary>
        IViewModelCollection<TViewModel> Create<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory)
            where TViewModel : IDisposable;

        /// <summary>
        /// Unlike the overload above, TViewModel has no IDisposable constraint, so this variant can
        /// hold view models that are not disposable.
        /// </summary>
        IViewModelCollection<TViewModel> CreateCollectionWithoutViewModelDispose<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory);
    }
}
