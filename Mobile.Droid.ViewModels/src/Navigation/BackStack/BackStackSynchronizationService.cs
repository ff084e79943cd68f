/*
 * Keeps the Android view back stack in step with the view-model back stack through a two-way map
 * from each back stack item to the view created or adopted for it. Adds and removes in the
 * view-model collection are applied one by one. A full reconciliation runs at construction, when
 * the back stack initializes, when fragment transaction availability changes, and on a reset.
 * Nothing is applied until the back stack is initialized and transactions are enabled. After
 * removals and reconciliation the top item is shown or created, and listeners are told on the main
 * thread that the UI back stack changed.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.IdMap;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public class BackStackSynchronizationService : IBackStackSynchronizationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BackStackSynchronizationService");

        /// <summary>
        /// Keys are view-model side items and values are their views; lookups go both ways, for
        /// example item by view in IsProspectiveTop.
        /// </summary>
        private readonly TwoWayMap<IBackStackItem, IBackStackView> _itemToFragmentMap =
            new TwoWayMap<IBackStackItem, IBackStackView>();

        private readonly IUIBackStackMainThreadEventSource _backStackEventSource;
        private readonly IBackStackViewActivator _fragmentActivator;
        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly IFragmentTransactionAvailabilityService _fragmentTransactionAvailabilityService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadBackStack _uiThreadBackStack;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public BackStackSynchronizationService(
            IUIThreadBackStack uiThreadBackStack,
            IBackStackViewActivator fragmentActivator,
            IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher,
            IUIBackStackMainThreadEventSource backStackEventSource,
            IBackStackViewsManagerAdapter fragmentManagerAdapter,
            IFragmentTransactionAvailabilityService fragmentTransactionAvailabilityService)
        {
            // Must be built on the UI thread, because it subscribes to UI-thread back stack events
            // and may start view work before returning.
            ThreadAssert.IsUI();

            _uiThreadBackStack = uiThreadBackStack;
            _fragmentActivator = fragmentActivator;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _backStackEventSource = backStackEventSource;
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _fragmentTransactionAvailabilityService = fragmentTransactionAvailabilityService;

            // The two subscriptions handle the back stack or transactions becoming ready later,
            // and the final SynchronizeIfReady handles both already being ready.
            _uiThreadBackStack.Initialized += OnUIThreadBackStackInitialized;
            _fragmentTransactionAvailabilityService.Changed += SynchronizeIfReady;
            TryToSubscribeToUIThreadBackStack();
            SynchronizeIfReady();
        }

        private bool IsReady => _uiThreadBackStack.IsInitialized && _fragmentTransactionAvailabilityService.IsEnabled;

        private void OnUIThreadBackStackInitialized()
        {
            TryToSubscribeToUIThreadBackStack();
            SynchronizeIfReady();
        }

        private void TryToSubscribeToUIThreadBackStack()
        {
            if (_uiThreadBackStack.IsInitialized)
            {
                // Subscribing is skipped until the back stack reports initialized, and is retried
                // from OnUIThreadBackStackInitialized.
                _uiThreadBackStack.BackStack.CollectionChanged += OnViewModelBackStackChanged;
            }
        }

        private void OnViewModelBackStackChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes arriving while not ready are dropped, not queued; the next
            // SynchronizeIfReady rebuilds the mapping from the current state instead.
            if (!IsReady)
            {
                return;
            }

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Each added item gets a newly created view, and the top is not re-checked on
                    // this path.
                    foreach (IBackStackItem item in e.NewItems)
                    {
                        Add(item);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (IBackStackItem item in e.OldItems)
                    {
                        Remove(item);
                    }

                    break;

                case NotifyCollectionChangedAction.Reset:
                    Reset();
                    break;

                // Move and Replace actions have no handling and throw.
                default: throw new NotSupportedException($"{e.Action} is not supported");
            }

            // Reached only for handled actions, so the notification goes out in a later dispatcher
            // pass, after this change has been applied.
            ScheduleRaiseOfBackStackChangedEventInNextDispatcherFrame();
        }

        private void Reset()
        {
            // Every mapped view is removed and the map emptied first, so the following
            // synchronization starts from an empty map.
            CleanBackStack();
            SynchronizeIfReady();
        }

        private void ScheduleRaiseOfBackStackChangedEventInNextDispatcherFrame()
        {
            // Two hops: first onto the UI dispatcher at low priority, then from there onto the
            // main-thread dispatcher, where the event is raised.
            _uiThreadDispatcher.ExecuteAsync(
                RaiseAfterUIBackStackChangedEventInMainThread,
                DispatcherPriority.Low,
                PublicCancellationToken.None);
        }

        private void RaiseAfterUIBackStackChangedEventInMainThread()
        {
            _mainThreadDispatcher.ExecuteAsync(() => _backStackEventSource.RaiseAfterUIBackStackChanged(),
                DispatcherPriority.Low,
                PublicCancellationToken.None);
        }

        private void Remove(IBackStackItem deletedItem)
        {
            IBackStackView view;
            // An unmapped item is only logged, and the top is not re-checked in that case.
            if (!_itemToFragmentMap.TryGetValue(deletedItem, out view))
            {
                _logger.Warn("Deleted element was not found: " + deletedItem.FormatForLog());
                return;
            }

            _logger.Info("Removing fragment " + view.FormatForLog());
            _itemToFragmentMap.Remove(deletedItem);
            _fragmentManagerAdapter.RemoveAsync(view);

            // Removing an entry may expose a lower item, whose view then needs to be shown or
            // created.
            AddOrShowTopFragmentIfNeeded();
        }

        private void SynchronizeIfReady()
        {
            if (!IsReady)
            {
                return;
            }

            _logger.Info("Synchronization started");
            LogFragmentManagerAndMap();
            // Stale entries are dropped first, then existing views are adopted into the map. Only
            // after that is the top compared with the map, so the top is not recreated when a
            // matching view already exists.
            RemoveObsoleteFragments();
            TryToTakeNewFragmentsFromFragmentManager();
            AddOrShowTopFragmentIfNeeded();
            // Raised here without the UI-dispatcher hop used for incremental changes, though still
            // posted to the main thread.
            RaiseAfterUIBackStackChangedEventInMainThread();
            _logger.Info("Synchronization finished");
            _logger.Info("UIThreadBackStack: {0}", _uiThreadBackStack.BackStack.Select(f => "(" + f.FormatForLog() + ")").JoinToString(", "));
            LogFragmentManagerAndMap();
        }

        private void RemoveObsoleteFragments()
        {
            _logger.Info("RemoveObsoleteFragments started");
            // Iterates a snapshot because entries are removed inside the loop. An entry is stale
            // when its view is no longer listed by the adapter or its item left the view-model
            // back stack; if that item is on top, AddOrShowTopFragmentIfNeeded later creates a new
            // view.
            foreach (var kvp in _itemToFragmentMap.ToArray())
            {
                var item = kvp.Key;
                var view = kvp.Value;
                if (!_fragmentManagerAdapter.BackStackViews.Contains(view) || !_uiThreadBackStack.BackStack.Contains(item))
                {
                    _logger.Info("Removing fragment " + view.FormatForLog());
                    _itemToFragmentMap.Remove(item);
                    _fragmentManagerAdapter.RemoveAsync(view);
                }
            }

            _logger.Info("RemoveObsoleteFragments finished");
        }

        private void TryToTakeNewFragmentsFromFragmentManager()
        {
            // Walks a reversed snapshot, so when two views carry the same item, the one earlier in
            // the adapter's order is assigned last and wins. Views with an item overwrite any
            // mapping for it. Views without one are removed unless the adapter's live back stack
            // has at most one view.
            foreach (IBackStackView view in _fragmentManagerAdapter.BackStackViews.ToArray().Reverse())
            {
                IBackStackItem backStackItem = view.BackStackItem;
                if (backStackItem != null)
                {
                    _itemToFragmentMap[backStackItem] = view;
                }
                else if (_fragmentManagerAdapter.BackStackViews.Count() > 1)
                {
                    _logger.Warn("Removing fragment " + view.FormatForLog() + " without backStackItem");
                    _fragmentManagerAdapter.RemoveAsync(view);
                }
            }
        }

        private void LogFragmentManagerAndMap()
        {
            _logger.Info("FragmentManager: {0}", _fragmentManagerAdapter.AllViews.Select(f => "(" + f.FormatForLog() + ")").JoinToString(", "));
            _logger.Info("map: {0}", _itemToFragmentMap.Select(kvp => "(" + kvp.Key.FormatForLog() + " -> " + kvp.Value.FormatForLog() + ")").JoinToString(", "));
        }

        private void CleanBackStack()
        {
            _logger.Info("Clean back stack started");

            // The map is only read in this loop and cleared afterwards, so it is never modified
            // while being enumerated.
            foreach (IBackStackView view in _itemToFragmentMap.Values)
            {
                _logger.Info("Removing fragment " + view.FormatForLog());
                _fragmentManagerAdapter.RemoveAsync(view);
            }

            _itemToFragmentMap.Clear();
            _logger.Info("Clean back stack finished");
        }

        private void AddOrShowTopFragmentIfNeeded()
        {
            // The last element of the view-model back stack is its top; an empty stack leaves the
            // views as they are.
            IBackStackItem topBackStackItem = _uiThreadBackStack.BackStack.LastOrDefault();
            if (topBackStackItem == null) return;

            // Skips when the adapter's prospective top already belongs to this item, which avoids
            // a redundant show or a second view for it.
            if (IsProspectiveTop(topBackStackItem)) return;

            if (_itemToFragmentMap.TryGetValue(topBackStackItem, out IBackStackView fragment))
            {
                Show(fragment);
            }
            else
            {
                Add(topBackStackItem);
            }
        }

        private bool IsProspectiveTop(IBackStackItem newTopBackStackItem)
        {
            IBackStackView prospectiveTop = _fragmentManagerAdapter.ProspectiveTop;
            if (prospectiveTop == null) return false;

            // Null when the prospective top view is not in the map, so an unmapped view never
            // matches.
            IBackStackItem currentBackStackItem = GetBackStackItem(prospectiveTop);

            _logger.Info("newTopBackStackItem: " + newTopBackStackItem.FormatForLog() + ", currentTopItem: (" + currentBackStackItem.FormatForLog() + ")");
            // Both operands are interfaces, so this compares references.
            return currentBackStackItem == newTopBackStackItem;
        }

        private IBackStackItem GetBackStackItem(IBackStackView view)
        {
            if (!_itemToFragmentMap.TryGetKey(view, out IBackStackItem backStackItem))
            {
                return null;
            }

            return backStackItem;
        }

        private void Show(IBackStackView view)
        {
            _logger.Info("Show fragment: " + view.FormatForLog());
            _fragmentManagerAdapter.ShowAsync(view);
        }

        private void Add(IBackStackItem backStackItem)
        {
            var fragment = _fragmentActivator.Create(backStackItem);
            _logger.Info("Adding fragment " + fragment.FormatForLog());
            // The mapping is recorded before the asynchronous add is started, so lookups made
            // right after it already see the new view.
            _itemToFragmentMap.Add(backStackItem, fragment);
            _fragmentManagerAdapter.AddAsync(fragment);
        }

        public void Dispose()
        {
            _fragmentTransactionAvailabilityService.Changed -= SynchronizeIfReady;
            _uiThreadBackStack.Initialized -= OnUIThreadBackStackInitialized;
            // Detached under the same condition used when attaching. Mapped views are left in
            // place.
            if (_uiThreadBackStack.IsInitialized)
            {
                _uiThreadBackStack.BackStack.CollectionChanged -= OnViewModelBackStackChanged;
            }
        }
    }
}
