/*
 * Base for order list tabs. A subclass supplies a filter, which is applied to the pending order
 * repository. Each matching order is wrapped in a view model and exposed on a UI thread
 * collection, sorted by open time with the newest first. Every change to the sorted collection
 * refreshes the count, the empty flag and Cancel All visibility, and a count change in turn
 * refreshes the badge text. Cancel All asks for confirmation before passing the filtered orders to
 * the cancel service. The command is disabled while that service reports busy.
 */
using Core.Tools.Cancellation;
using System;
using System.Collections.Generic;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Orders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.ValueSources.Threading;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public abstract class OrdersTabViewModelBase: ViewModel, IOrdersTabViewModel
    {
        /// <summary>
        /// Protected so a derived tab can call Refresh when its filter's inputs change. It is also
        /// the set that Cancel All hands to the service.
        /// </summary>
        protected readonly IFilteredRepositoryItemsCollection<IOrder> FilteredOrders;
        
        [NotNull]
        private readonly ICalculatedField<string> _badgeText;

        [NotNull]
        private readonly ICancelPendingOrdersService _cancelPendingOrdersService;

        [NotNull]
        private readonly IDialogService _dialogService;

        [NotNull]
        private readonly ICalculatedField<bool> _isCancelAllVisible;

        [NotNull]
        private readonly ICalculatedField<bool> _isListEmpty;

        [NotNull]
        private readonly ICalculatedField<int> _ordersCount;

        [NotNull]
        private readonly ISortedViewModelCollection<IOrderViewModel> _sortedViewModelCollection;

        [NotNull]
        private readonly IOrdersTabViewModelToolbarItemsProvider _tabToolbarItemsProvider;

        [NotNull]
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(OrdersTabViewModelBase));

        protected OrdersTabViewModelBase([NotNull] IRepositoryItemsFilter<IOrder> itemsFilter,
            [NotNull] ICreateLimitOrderParametersFactory createLimitOrderParametersFactory,
            [NotNull] IPendingOrderRepository pendingOrderRepository, 
            [NotNull] IDialogService dialogService,
            [NotNull] ICancelPendingOrdersService cancelPendingOrdersService,
            [NotNull] IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            [NotNull] IFactory<IOrder, IOrderViewModel> viewModelFactory,
            [NotNull] IViewModelCollectionFactory viewModelCollectionFactory,
            [NotNull] IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory, 
            [NotNull] ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory, 
            [NotNull] IFactory<IOrdersTabViewModelToolbarItemsProvider> ordersTabViewModelToolbarItemsProvider)
        {
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(pendingOrderRepository);

            _dialogService = dialogService;
            _cancelPendingOrdersService = cancelPendingOrdersService;

            FilteredOrders = filteredRepositoryItemsCollectionFactory.Create(pendingOrderRepository.Items, itemsFilter);

            // The arguments are swapped, which reverses CompareOpenTime's order. An order opened
            // later sorts before one opened earlier, and orders with no open time come first
            // instead of last.
            var sortComparer = new ItemsRelayComparer<IOrderViewModel>((first, second) => CompareOpenTime(second, first));

            // The predicate links repository orders to existing view models by Id, so an order
            // keeps its view model while it stays in the filtered set.
            _sortedViewModelCollection = viewModelCollectionFactory.CreateSorted(FilteredOrders, viewModelFactory.Create,
                (model, viewModel) => model.Id == viewModel.OrderId, sortComparer);
            _sortedViewModelCollection.Changed += OnCollectionChanged;

            Items = _sortedViewModelCollection.AsUIThreadCollection();

            _cancelPendingOrdersService.IsBusyChanged += OnIsBusyChanged;

            // CanCancelAll is re-evaluated through OnIsBusyChanged, so the command greys out while
            // a cancel is in progress.
            CancelAllCommand = new MobileRelayCommand(CancelAll, CanCancelAll);

            ActionButtonCommand = createOrderActionButtonCommandFactory.Create(createLimitOrderParametersFactory);

            _isCancelAllVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsCancelAllVisible), CalculateIsCancelAllVisible);
            _ordersCount = CalculatedFields.CreateCalculatedField(this, nameof(OrdersCount), () => _sortedViewModelCollection.Count);
            // The badge depends on the count, so it is refreshed from the count's Changed event
            // rather than directly from the collection.
            _ordersCount.Changed += OnOrdersCountChanged;

            _badgeText = CalculatedFields.CreateCalculatedField(this, nameof(BadgeText), CalculateBadgeText);

            _isListEmpty = CalculatedFields.CreateCalculatedField(this, nameof(IsListEmpty), () => _sortedViewModelCollection.Count == 0);

            _tabToolbarItemsProvider = ordersTabViewModelToolbarItemsProvider.Create();
        }

        public string AnalyticScreenId => "Orders";

        public bool IsCancelAllVisible => _isCancelAllVisible.Value;

        public bool IsListEmpty => _isListEmpty.Value;

        public IMobileCommand CancelAllCommand { get; }

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public int OrdersCount => _ordersCount.Value;

        public UIThreadCollection<IOrderViewModel> Items { get; }

        public string Title => MobileStrings.Orders;

        public IActionButtonCommand ActionButtonCommand { get; }

        public string TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection
            => _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;

        public string BadgeText => _badgeText.Value;

        [CanBeNull]
        private string CalculateBadgeText()
        {
            var ordersCount = _ordersCount.Value;
            // A count of 3 gives "3". A count of 0 gives null rather than "0".
            return ordersCount > 0 ? ordersCount.ToString() : null;
        }

        private void OnOrdersCountChanged() => _badgeText.Refresh();

        /// <summary>
        /// True only with two or more orders. With exactly one order the button stays hidden.
        /// </summary>
        private bool CalculateIsCancelAllVisible() => _sortedViewModelCollection.Count > 1;

        private void OnIsBusyChanged() => CancelAllCommand.RaiseCanExecuteChanged();

        private bool CanCancelAll() => !_cancelPendingOrdersService.IsBusy;

        /// <summary>
        /// Runs async void from the command. Cancellation starts only when the dialog completes
        /// successfully with true; No or any failed result leaves the orders untouched.
        /// </summary>
        private async void CancelAll()
        {
            var result = await _dialogService.ShowConfirmationAsync(MobileStrings.CancelAllOrders,
                MobileStrings.Orders_CancelAllConfirmationText,
                MobileStrings.Yes, MobileStrings.No, PublicCancellationToken.None);

            if(result.SucceededWith(true))
            {
                // Passes the live filtered order collection rather than the view models, so it
                // covers whatever matches the filter at confirmation time.
                _cancelPendingOrdersService.Cancel(FilteredOrders);
            }
        }

        private void OnCollectionChanged()
        {
            _isCancelAllVisible.Refresh();
            _ordersCount.Refresh();
            _isListEmpty.Refresh();
        }

        /// <summary>
        /// Sorts ascending by open time, with a missing value source or a null time placed after
        /// any real time. Two missing times compare as equal.
        /// </summary>
        private static int CompareOpenTime(IOrderViewModel first, IOrderViewModel second)
        {
            if(first.OpenTime?.Value == null)
            {
                return second.OpenTime?.Value == null ? 0 : 1;
            }

            if(second.OpenTime?.Value == null)
            {
                return -1;
            }

            return first.OpenTime.Value.Value.CompareTo(second.OpenTime.Value.Value);
        }

        /// <summary>
        /// Logs first, then unsubscribes the collection, busy and count handlers before disposing
        /// the collections they read. FilteredOrders is disposed last, after the UI collection
        /// built on it.
        /// </summary>
        public virtual void Dispose()
        {
            _logger.Info($"Dispose {nameof(OrdersTabViewModelBase)}. HashCode: {GetHashCode()}");

            ActionButtonCommand.Dispose();

            _sortedViewModelCollection.Changed -= OnCollectionChanged;
            _cancelPendingOrdersService.IsBusyChanged -= OnIsBusyChanged;
            _ordersCount.Changed -= OnOrdersCountChanged;

            _tabToolbarItemsProvider.Dispose();

            CancelAllCommand.Dispose();

            LoadingStatusViewModel.Dispose();

            Items.Dispose();

            FilteredOrders.Dispose();
        }
    }
}
