/*
 * Presents one pending order to the UI. Fixed facts such as symbol name, Id and open time are read
 * once in the constructor. Distance, TradeSideAndOrderType, FormattedSize and IsSelected are kept
 * current by refreshing calculated fields when the order raises Recalculated or Updated, or when
 * the tablet chart context changes its selected item. Commands let the user modify the order
 * through navigation, select it on the tablet chart, or cancel it through injected command
 * factories. Every event subscription and the spot quote subscription opened in the constructor is
 * released in Dispose.
 */
using System;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Orders;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    [Export(InstanceKind.Singleton, typeof(IOrderViewModel), typeof(OrderViewModel))]
    public sealed class OrderViewModel : ViewModel, IOrderViewModel
    {
        /// <summary>
        /// Caches the order's Distance and is re-read only when the order raises Recalculated, not
        /// on Updated.
        /// </summary>
        private readonly ICalculatedField<decimal?> _distance;

        /// <summary>
        /// The whole value source is replaced on each order update rather than mutated, so the old
        /// instance must be disposed before the new one is assigned.
        /// </summary>
        private IThreadSafeValueSourceViewModel<string> _formattedSize;
        private readonly IFormattedSizeValueSourceViewModelFactory _formattedSizeValueSourceViewModelFactory;

        private readonly ICalculatedField<bool> _isSelected;

        private readonly INavigationService _navigationService;

        private readonly IOrder _order;

        /// <summary>
        /// Kept only so Dispose can unsubscribe the quote subscription opened for the order's
        /// symbol in the constructor.
        /// </summary>
        private readonly ISubscription _spotQuotesSubscription;

        private readonly ICalculatedField<TradeSideAndOrderType> _tradeSideAndOrderType;

        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;

        public OrderViewModel(IOrder order,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory,
            INavigationService navigationService,
            IFactory<IOrder, ICancelPendingOrderSingleTapCommand> cancelPendingOrderSingleTapCommandFactory,
            IFactory<IOrder, ICancelPendingOrderDoubleTapCommand> cancelPendingOrderDoubleTapCommandFactory,
            ITabletFullScreenChartContext tabletFullScreenChartContext)
        {
            _formattedSizeValueSourceViewModelFactory = formattedSizeValueSourceViewModelFactory;
            _navigationService = navigationService;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;

            _order = order;

            // Created before the order events are hooked, because OnOrderUpdated refreshes this
            // field and would otherwise find it unset.
            _tradeSideAndOrderType = CalculatedFields.CreateCalculatedField(this, nameof(TradeSideAndOrderType),
                () => new TradeSideAndOrderType(_order.TradeSide, _order.OrderType));

            _order.Recalculated += OnOrderRecalculated;
            _order.Updated += OnOrderUpdated;

            OpenTime = userOffsetTimeValueSourceFactory.CreateViewModel(_order.OpenTime);

            var symbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(_order.Symbol);
            SymbolStatus = symbolStatusValueSource.ToThreadSafeViewModel();

            _spotQuotesSubscription = spotQuoteSubscriptionManager.SubscribeToSymbol(_order.Symbol);

            CancelOrderSingleTapCommand = cancelPendingOrderSingleTapCommandFactory.Create(_order);
            CancelOrderDoubleTapCommand = cancelPendingOrderDoubleTapCommandFactory.Create(_order);

            SymbolName = _order.SymbolName;

            // The lambda captures the constructor parameter order, which is the same object stored
            // in _order.
            _distance = CalculatedFields.CreateCalculatedField(this, nameof(Distance), () => order.Distance);

            OrderId = order.Id;

            // Must follow the assignment of _order, since it reads the symbol and SubmittedSize.
            // FormattedSize is still null on this first call, so nothing is disposed.
            RecreateFormattedSize();

            // Created before SelectedItemChanged is subscribed below, so the handler never runs
            // against an unset field.
            _isSelected = CalculatedFields.CreateCalculatedField(this, nameof(IsSelected), CalculateIsSelected);

            _tabletFullScreenChartContext.SelectedItemChanged += OnTabletSelectedItemChanged;
            // Both commands get null as their second argument, the same as the can-execute slot of
            // CancelAllCommand in OrdersTabViewModelBase.
            ModifyPendingOrderCommand = new MobileRelayCommand(ModifyPendingOrder, null);
            TabletSelectCommand = new MobileRelayCommand(SelectTradeOnTabletChart, null);
        }

        public string SymbolName { get; }

        public IThreadSafeValueSourceViewModel<string> FormattedSize
        {
            get => _formattedSize;

            private set
            {
                _formattedSize = value;
                // Raised explicitly because bindings hold the old value source object and must be
                // told to pick up the replacement.
                RaisePropertyChanged(nameof(FormattedSize));
            }
        }

        public ICancelPendingOrderSingleTapCommand CancelOrderSingleTapCommand { get; }

        public ICancelPendingOrderDoubleTapCommand CancelOrderDoubleTapCommand { get; }

        public IThreadSafeValueSourceViewModel<Domain.Symbols.SymbolStatus.ISymbolStatus> SymbolStatus { get; }

        public decimal? Distance => _distance.Value;

        public TradeSideAndOrderType TradeSideAndOrderType => _tradeSideAndOrderType.Value;

        public IThreadSafeValueSourceViewModel<DateTime?> OpenTime { get; }

        public long OrderId { get; }

        public IMobileCommand TabletSelectCommand { get; }
        public IMobileCommand ModifyPendingOrderCommand { get; }
        public bool IsSelected => _isSelected.Value;

        /// <summary>
        /// Switches the tablet chart to the order's symbol first, then pushes the modify screen,
        /// which receives only the order Id and not the order itself.
        /// </summary>
        private void ModifyPendingOrder()
        {
            _tabletFullScreenChartContext.ChangeSymbol(_order.Symbol);
            _navigationService.Push(typeof(ModifyPendingOrderViewModel), new ModifyPendingOrderViewModelParameters { OrderId = OrderId });
        }
        /// <summary>
        /// An update can change size and side or type, so the formatted size is rebuilt and the
        /// side/type pair recomputed. Distance is left to OnOrderRecalculated.
        /// </summary>
        private void OnOrderUpdated()
        {
            RecreateFormattedSize();
            _tradeSideAndOrderType.Refresh();
        }
        private void OnOrderRecalculated() => _distance.Refresh();

        /// <summary>
        /// Both operands are interface-typed, so this is a reference comparison: the order is
        /// selected only when the context holds this exact order object.
        /// </summary>
        private bool CalculateIsSelected()
        {
            return _tabletFullScreenChartContext.SelectedItem == _order;
        }
        private void OnTabletSelectedItemChanged()
        {
            _isSelected.Refresh();
        }
        /// <summary>
        /// Disposes the previous formatted size before the setter swaps it out and raises
        /// FormattedSize change.
        /// </summary>
        private void RecreateFormattedSize()
        {
            FormattedSize?.Dispose();
            FormattedSize = _formattedSizeValueSourceViewModelFactory.Create(_order.Symbol, _order.SubmittedSize);
        }

        private void SelectTradeOnTabletChart()
        {
            _tabletFullScreenChartContext.SelectItem(_order.Symbol, _order);
        }

        /// <summary>
        /// Undoes the constructor's work: it unsubscribes the selection and order events, disposes
        /// all four commands and the three value sources, and ends the spot quote subscription.
        /// </summary>
        public void Dispose()
        {
            _tabletFullScreenChartContext.SelectedItemChanged -= OnTabletSelectedItemChanged;
            ModifyPendingOrderCommand.Dispose();
            CancelOrderSingleTapCommand.Dispose();
            CancelOrderDoubleTapCommand.Dispose();
            TabletSelectCommand.Dispose();

            OpenTime.Dispose();
            SymbolStatus.Dispose();
            _formattedSize?.Dispose();
            _spotQuotesSubscription.Unsubscribe();
            _order.Recalculated -= OnOrderRecalculated;
            _order.Updated -= OnOrderUpdated;
        }
    }
}
