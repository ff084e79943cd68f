/*
 * Turns a flat source of account item view models into one list in which each sharing-status group
 * is preceded by a header view model, while the None group gets no header. The constructor builds
 * the groups, headers and flat list, then subscribes to each item's sharing-status event and to
 * the source's change notifications. Both paths rebuild the whole list through UpdateGrouping and
 * report a Reset. Header view models are kept in a dictionary keyed by status and reused across
 * rebuilds: they are created for statuses that appear and dropped for ones that vanish. The
 * collection expects to be built and driven on the main thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Accounts
{
    [Export(typeof (ITradingAccountsGroupedViewModelCollection), InstanceKind.UIThread)]
    public class TradingAccountsGroupedViewModelCollection : ITradingAccountsGroupedViewModelCollection
    {
        /// <summary>
        /// Shared by every change notification, because each one reports that Count may have
        /// changed.
        /// </summary>
        static readonly PropertyChangedEventArgs _countChangedArgs = new PropertyChangedEventArgs("Count");
        readonly IFactory<AccountSharingStatus, IAccountSharingStatusGroupViewModel> _accountSharingStatusGroupViewModelFactory;
        /// <summary>
        /// The flat list that consumers read: headers interleaved with items, in group order.
        /// </summary>
        readonly List<ITradingAccountGroupedViewModel> _items;
        /// <summary>
        /// One header per status currently present other than None; FillItems uses it to decide
        /// whether a group gets a header.
        /// </summary>
        readonly Dictionary<AccountSharingStatus, IAccountSharingStatusGroupViewModel> _sharingStatusGroupViewModels;
        readonly IViewModelCollection<ITradingAccountItemViewModel> _sourceCollection;

        public TradingAccountsGroupedViewModelCollection(IViewModelCollection<ITradingAccountItemViewModel> sourceCollection, IFactory<AccountSharingStatus, IAccountSharingStatusGroupViewModel> accountSharingStatusGroupViewModelFactory)
        {
            ThreadAssert.IsMain();
            _sourceCollection = sourceCollection;
            _accountSharingStatusGroupViewModelFactory = accountSharingStatusGroupViewModelFactory;

            var groupings = GroupViewModelsBySharingStatus();
            var groupKeys = GetGroupKeys(groupings);

            // Capacity is one slot per source item plus one per header. For example, 5 accounts
            // split between None and one other status give 6.
            _items = new List<ITradingAccountGroupedViewModel>(sourceCollection.Count + groupKeys.Length);

            // Headers must exist before FillItems runs, since it looks them up here.
            _sharingStatusGroupViewModels = InitGroupViewModels(groupKeys);

            FillItems(groupings);
            SubscribeItemsToSharedStatusChanged();
            SubscribeToCollectionChanged();
        }

        IGrouping<AccountSharingStatus, ITradingAccountItemViewModel>[] GroupViewModelsBySharingStatus()
        {
            // GroupBy keeps the source's order inside each group and OrderBy is stable, so items
            // keep the order the source sorted them in; groups follow the enum's underlying value
            // order.
            return _sourceCollection.GroupBy(vm => vm.AccountSharingStatus)
                                    .OrderBy(g => g.Key)
                                    .ToArray();
        }

        static AccountSharingStatus[] GetGroupKeys(IEnumerable<IGrouping<AccountSharingStatus, ITradingAccountItemViewModel>> groupings)
        {
            // None is removed so that it never receives a header.
            return groupings.Select(item => item.Key).Except(new[] { AccountSharingStatus.None }).ToArray();
        }

        Dictionary<AccountSharingStatus, IAccountSharingStatusGroupViewModel> InitGroupViewModels(IReadOnlyCollection<AccountSharingStatus> groupKeys)
        {
            var result = new Dictionary<AccountSharingStatus, IAccountSharingStatusGroupViewModel>(groupKeys.Count);
            foreach (var status in groupKeys)
            {
                result[status] = _accountSharingStatusGroupViewModelFactory.Create(status);
            }
            return result;
        }

        void FillItems(IEnumerable<IGrouping<AccountSharingStatus, ITradingAccountItemViewModel>> groupings)
        {
            _items.Clear();
            foreach (var grouping in groupings)
            {
                // A group without a header, such as None, has its items placed directly after the
                // previous group.
                if (_sharingStatusGroupViewModels.ContainsKey(grouping.Key))
                    _items.Add(_sharingStatusGroupViewModels[grouping.Key]);
                MarkFirstViewModelInGroup(grouping);
                _items.AddRange(grouping);
            }
        }

        /// <summary>
        /// Every item's flag is cleared first because an item that moved to another group may have
        /// been first in its old one. GroupBy never yields an empty group, so First cannot throw.
        /// </summary>
        static void MarkFirstViewModelInGroup(IGrouping<AccountSharingStatus, ITradingAccountItemViewModel> grouping)
        {
            foreach (var viewModel in grouping)
            {
                viewModel.IsFirstInGroup = false;
            }
            grouping.First().IsFirstInGroup = true;
        }

        void UpdateGrouping()
        {
            var groupings = GroupViewModelsBySharingStatus();
            var groupKeys = GetGroupKeys(groupings);

            // Headers are added and removed before FillItems so the dictionary matches the current
            // groups when FillItems reads it.
            CreateNewGroupViewModels(groupKeys);
            RemoveOldGroupViewModels(groupKeys);
            FillItems(groupings);
        }

        void CreateNewGroupViewModels(IEnumerable<AccountSharingStatus> groupKeys)
        {
            var newStatuses = groupKeys.Except(_sharingStatusGroupViewModels.Keys).ToArray();
            foreach (var status in newStatuses)
            {
                _sharingStatusGroupViewModels[status] = _accountSharingStatusGroupViewModelFactory.Create(status);
            }
        }

        void RemoveOldGroupViewModels(IEnumerable<AccountSharingStatus> groupKeys)
        {
            var oldStatuses = _sharingStatusGroupViewModels.Keys.Except(groupKeys).ToArray();
            foreach (var status in oldStatuses)
            {
                _sharingStatusGroupViewModels.Remove(status);
            }
        }

        void SubscribeToCollectionChanged()
        {
            var notifyCollectionChanged = _sourceCollection as INotifyCollectionChanged;
            if (notifyCollectionChanged != null)
                notifyCollectionChanged.CollectionChanged += OnCollectionChanged;
        }

        void UnsubscribeFromCollectionChanged()
        {
            var notifyCollectionChanged = _sourceCollection as INotifyCollectionChanged;
            if (notifyCollectionChanged != null)
                notifyCollectionChanged.CollectionChanged -= OnCollectionChanged;
        }

        /// <summary>
        /// Add and Remove first adjust sharing-status subscriptions for the changed items and then
        /// jump to the Reset case for a full rebuild. Any other action, such as Replace or Move,
        /// throws.
        /// </summary>
        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ThreadAssert.IsMain();

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (ITradingAccountItemViewModel item in e.NewItems)
                    {
                        SubscribeToSharedStatusChanged(item);
                    }
                    goto case NotifyCollectionChangedAction.Reset;

                case NotifyCollectionChangedAction.Remove:
                    foreach (ITradingAccountItemViewModel item in e.OldItems)
                    {
                        UnsubscribeFromSharedStatusChanged(item);
                    }
                    goto case NotifyCollectionChangedAction.Reset;

                default:
                    throw new ArgumentOutOfRangeException();

                case NotifyCollectionChangedAction.Reset:
                    // Only a real Reset re-subscribes everything. It unsubscribes the items in
                    // _items, which still hold the previous contents because the source has
                    // already changed, and then subscribes the current source items. Add and
                    // Remove reach this case through goto and skip this block.
                    if (e.Action == NotifyCollectionChangedAction.Reset)
                    {
                        foreach (var item in _items.OfType<ITradingAccountItemViewModel>())
                        {
                            UnsubscribeFromSharedStatusChanged(item);
                        }
                        SubscribeItemsToSharedStatusChanged();
                    }
                    UpdateGrouping();

                    RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    break;
            }
        }

        void SubscribeItemsToSharedStatusChanged()
        {
            _sourceCollection.ForEach(SubscribeToSharedStatusChanged);
        }

        void SubscribeToSharedStatusChanged(ITradingAccountItemViewModel item)
        {
            item.SharingStatusChanged += OnItemSharedStatusChanged;
        }

        void UnsubscribeItemsFromSharedStatusChanged()
        {
            _sourceCollection.ForEach(UnsubscribeFromSharedStatusChanged);
        }

        void UnsubscribeFromSharedStatusChanged(ITradingAccountItemViewModel item)
        {
            item.SharingStatusChanged -= OnItemSharedStatusChanged;
        }

        /// <summary>
        /// A status change on any single item regroups the whole list and reports a Reset rather
        /// than a targeted move.
        /// </summary>
        void OnItemSharedStatusChanged()
        {
            UpdateGrouping();

            RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        #region collection events

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Each change is reported three ways: a collection change, the Changed event, and a Count
        /// property change.
        /// </summary>
        void RaiseCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            CollectionChanged?.Invoke(this, args);
            Changed.Raise();
            PropertyChanged.Raise(this, _countChangedArgs);
        }

        #endregion collection events

        #region IViewModelCollection Implementation

        /// <summary>
        /// Enumeration asserts the main thread, while Count does not.
        /// </summary>
        public IEnumerator<ITradingAccountGroupedViewModel> GetEnumerator()
        {
            ThreadAssert.IsMain();

            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            ThreadAssert.IsMain();

            ItemsAsList.CopyTo(array, index);
        }

        public int Count
        {
            get { return _items.Count; }
        }

        IList ItemsAsList
        {
            get { return _items; }
        }

        ICollection ItemsAsCollection
        {
            get { return _items; }
        }

        public object SyncRoot
        {
            get { return ItemsAsCollection.SyncRoot; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event Action Changed;

        #endregion IViewModelCollection Implementation

        /// <summary>
        /// Detaches from the source and from the items the source holds now.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsMain();

            UnsubscribeFromCollectionChanged();
            UnsubscribeItemsFromSharedStatusChanged();
        }
    }
}
