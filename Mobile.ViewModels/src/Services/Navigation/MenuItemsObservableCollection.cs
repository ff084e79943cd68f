/*
 * Keeps a filtered, read-only view of the injected menu item view models and rebuilds it whenever
 * any item's visibility changes. The constructor subscribes to IsVisibleChanged on every source
 * item and then builds the first view. Each later change clears the list, refills it through
 * GetFilteredMenuItems and raises a single Reset, so listeners must re-enumerate rather than
 * expect item-level changes. Dispose detaches those handlers and disposes the source items, so the
 * collection acts as their owner.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.Menu.Items;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.Shared, typeof(IMenuItemsObservableCollection))]
    public class MenuItemsObservableCollection : IMenuItemsObservableCollection
    {
        private readonly IEnumerable<IMenuItemViewModelBase> _sourceMenuItemViewModels;
        /// <summary>
        /// Rebuilt in place on every visibility change; enumeration reads this list, not the
        /// source.
        /// </summary>
        private readonly IList<IMenuItemViewModelBase> _internalList = new List<IMenuItemViewModelBase>();

        public MenuItemsObservableCollection(IEnumerable<IMenuItemViewModelBase> sourceMenuItemViewModels)
        {
            _sourceMenuItemViewModels = sourceMenuItemViewModels;
            _sourceMenuItemViewModels.ForEach(vm => vm.IsVisibleChanged += OnMenuItemPropertyChanged);
            ResetCollection();
        }

        public IEnumerator<IMenuItemViewModelBase> GetEnumerator()
        {
            return _internalList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void OnMenuItemPropertyChanged()
        {
            ResetCollection();
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void ResetCollection()
        {
            _internalList.Clear();
            _internalList.AddRange(GetFilteredMenuItems());
        }

        private IEnumerable<IMenuItemViewModelBase> GetFilteredMenuItems()
        {
            // Keeps only visible items, then drops leading ones until the first valid top-most
            // item; if no item qualifies, the result is empty.
            var filteredMenuItems = _sourceMenuItemViewModels
                                   .Where(vm => vm.IsVisible)
                                   .SkipWhile(vm => !vm.IsValidTopMostItem)
                                   .ToList();
            RemoveMultipleSeparators(filteredMenuItems);
            return filteredMenuItems;
        }

        private static void RemoveMultipleSeparators(IList<IMenuItemViewModelBase> filteredMenuItems)
        {
            // Iterates backwards skipping first element to not lose separators and do the counting the right way
            for (var i = filteredMenuItems.Count - 1; i > 0; i--)
            {
                // Walking backwards means removing index i leaves lower indices unchanged.
                // Example: [A, Sep, Sep, Sep, B] becomes [A, Sep, B]. Only adjacent duplicates are
                // removed, so a lone separator at either end stays.
                if (filteredMenuItems[i] is MenuSeparatorViewModel && filteredMenuItems[i - 1] is MenuSeparatorViewModel)
                {
                    filteredMenuItems.Remove(filteredMenuItems[i]);
                }
            }
        }

        public void Dispose()
        {
            foreach (var vm in _sourceMenuItemViewModels)
            {
                vm.IsVisibleChanged -= OnMenuItemPropertyChanged;
                vm.DisposeIfDisposable();
            }
        }
    }
}
