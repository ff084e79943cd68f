/*
 * Drives a symbol's trade panel, switching it between a market order view and a pending order view
 * for limit, stop and stop-limit orders. The constructor builds one set of order contexts (size,
 * side, comment, entry price, expiry, stop loss, take profit, stop-limit range) and passes the
 * same instances to the pending order child and to the long-tap flow, so both read and write the
 * same order state. The tap commands set four thread-safe selection flags, then deactivate one
 * child view model and activate the other. The long-tap commands open the create-order screen
 * seeded from those contexts and wait for its result. If no order was placed, the result is copied
 * back into the contexts and the panel switches to the tab the user ended on. Activate resets the
 * panel to market mode, and Dispose releases the children, commands, flags and subscriptions and
 * cancels the private token.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Trade.PendingOrder;

namespace Mobile.ViewModels.Symbols.Trade
{
    public class SymbolTradeWithInfoViewModel : ViewModel, ISymbolTradeWithInfoViewModel
    {
        private readonly ICommentContext _commentContext;
        private readonly IEntryPriceContext _entryPriceContext;
        /// <summary>
        /// Together with _showMarketOrder, these three flags keep one invariant: either
        /// ShowMarketOrder is true and all three are false, or ShowMarketOrder is false and exactly
        /// one of them is true.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _limitOrderSelected;
        private readonly INavigationService _navigationService;
        private readonly IOrderExpiryContext _orderExpiryContext;
        /// <summary>
        /// Its PublicToken is handed to TrySetDataInContexts, and Dispose cancels it, so a copy
        /// still running after disposal can end in an OperationCanceledException, which
        /// OnOrderLongTap swallows.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IMobileThreadSafeField<bool> _showMarketOrder;
        private readonly ISizeContext _sizeContext;
        private readonly ISizePersistenceService _sizePersistenceService;
        private readonly ISpotQuotesAutoSubscriberPerDependency _spotQuotesAutoSubscriber;
        private readonly IMobileThreadSafeField<bool> _stopLimitOrderSelected;
        private readonly IStopLimitRangeContext _stopLimitRangeContext;
        private readonly IStopLossContext _stopLossContext;
        private readonly IMobileThreadSafeField<bool> _stopOrderSelected;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolRepository _symbolRepository;
        private readonly ITakeProfitContext _takeProfitContext;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly IContext<TradeSide> _tradeSideContext;


        /// <summary>
        /// The only use of methodName here is to pass it on to the trade view model factory, and
        /// the two button statuses go only to the header factory.
        /// </summary>
        public SymbolTradeWithInfoViewModel(IThreadSafeChartContext threadSafeChartContext,
                                            IContextFactory contextFactory,
                                            ISymbolContext symbolContext,
                                            FavoriteButtonStatus favoriteButtonStatus,
                                            StatusButtonStatus statusButtonStatus,
                                            string methodName,
                                            ISymbolTradeViewModelFactory symbolTradeViewModelFactory,
                                            ISizeContextFactory sizeContextFactory,
                                            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
                                            ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory,
                                            INavigationCommandFactory navigationCommandFactory,
                                            INavigationService navigationService,
                                            IDeviceInfoProvider deviceInfoProvider,
                                            IMobileRelayCommandFactory mobileRelayCommandFactory,
                                            IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberFactory,
                                            IChartSheetPendingOrderViewModelFactory symbolPendingOrderViewModelFactory,
                                            ISymbolRepository symbolRepository,
                                            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _symbolContext = symbolContext;
            _navigationService = navigationService;
            _symbolRepository = symbolRepository;
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // The size context is built from symbolContext.Value as it stands at construction,
            // under the Chart default size group.
            _sizeContext = sizeContextFactory.Create(symbolContext.Value, DefaultOrderSizeGroup.Chart);
            // Starting values are Buy for the side, an empty comment and a default entry price.
            // The long-tap flow reads these if the user has not changed them.
            _tradeSideContext = contextFactory.CreateTradeSideContext(TradeSide.Buy);
            _commentContext = contextFactory.CreateCommentContext(string.Empty);
            _entryPriceContext = contextFactory.CreateEntryPriceContext(default);
            _orderExpiryContext = contextFactory.CreateOrderExpiryContext();
            _stopLossContext = contextFactory.CreateStopLossContext();
            _takeProfitContext = contextFactory.CreateTakeProfitContext();
            _stopLimitRangeContext = contextFactory.CreateStopLimitRangeContext();
            // The quote subscription is held for the view model's whole lifetime and is released
            // only in Dispose.
            _spotQuotesAutoSubscriber = spotQuotesAutoSubscriberFactory.Create(symbolContext);

            // This is created after _sizeContext because it takes that context as its input.
            _sizePersistenceService = sizePersistenceServiceFactory.Create(_sizeContext, symbolContext);

            SymbolTradeHeaderViewModel = symbolTradeHeaderViewModelFactory.Create(symbolContext, _sizeContext, favoriteButtonStatus, statusButtonStatus);
            TradeViewModel = symbolTradeViewModelFactory.Create(symbolContext, _sizeContext, methodName);
            // The pending order child receives the very context instances that OnOrderLongTap
            // reads and that TrySetDataInContexts fills, so edits made in either place appear in
            // the other.
            PendingOrderViewModel = symbolPendingOrderViewModelFactory.Create(threadSafeChartContext,
                                                                              symbolContext,
                                                                              _tradeSideContext,
                                                                              _orderExpiryContext,
                                                                              _sizeContext,
                                                                              _entryPriceContext,
                                                                              _commentContext,
                                                                              _stopLimitRangeContext,
                                                                              _stopLossContext,
                                                                              _takeProfitContext);
            // Evaluated once, so a later change to AppMode does not update this property.
            ShowAdvanced = deviceInfoProvider.AppMode != AppMode.Basic;

            // The market flag starts true and the pending flags start false, which is the same
            // state SwitchToMarketOrder produces.
            _showMarketOrder = MobileThreadSafeFields.CreateMutable(this, true);
            _limitOrderSelected = MobileThreadSafeFields.CreateMutable<bool>(this);
            _stopOrderSelected = MobileThreadSafeFields.CreateMutable<bool>(this);
            _stopLimitOrderSelected = MobileThreadSafeFields.CreateMutable<bool>(this);

            MarketOrderCommand = mobileRelayCommandFactory.Create(SwitchToMarketOrder);
            LimitOrderCommand = mobileRelayCommandFactory.Create(SwitchToLimitOrder);
            StopOrderCommand = mobileRelayCommandFactory.Create(SwitchToStopOrder);
            StopLimitOrderCommand = mobileRelayCommandFactory.Create(SwitchToStopLimitOrder);

            // Each long-tap command fixes the tab kind that the create-order screen opens on.
            MarketOrderLongTapCommand = navigationCommandFactory.Create(() => OnOrderLongTap(CreateOrderTabKind.Market));
            LimitOrderLongTapCommand = navigationCommandFactory.Create(() => OnOrderLongTap(CreateOrderTabKind.Limit));
            StopOrderLongTapCommand = navigationCommandFactory.Create(() => OnOrderLongTap(CreateOrderTabKind.Stop));
            StopLimitOrderLongTapCommand = navigationCommandFactory.Create(() => OnOrderLongTap(CreateOrderTabKind.StopLimit));

            // Opens the create-order screen with only the symbol name and no desired tab,
            // prefilled values or completion source. Nothing comes back to this view model from
            // that screen. The symbol name is read when the command runs, not when it is created.
            NavigateToNewOrderScreenCommand = navigationCommandFactory.Create(() =>
            {
                var createOrderViewModelParameters = new CreateOrderViewModelParameters
                {
                    AfterPlaceOrderNavigationAction = AfterPlaceOrderNavigationAction.NavigateBack,
                    SymbolName = symbolContext.Value.Name,
                    IsOpenedFromFullScreenChart = true,
                    BackButton = BackButtonType.Cancel
                };
                navigationService.Push(typeof(CreateOrderViewModel), createOrderViewModelParameters);
            });
        }

        /// <summary>
        /// Every activation returns the panel to market mode, whatever pending type was selected
        /// before.
        /// </summary>
        public void Activate()
        {
            SymbolTradeHeaderViewModel.Activate();
            SwitchToMarketOrder();
        }

        /// <summary>
        /// Both children are deactivated whichever one is currently active.
        /// </summary>
        public void Deactivate()
        {
            SymbolTradeHeaderViewModel.Deactivate();
            TradeViewModel.Deactivate();
            PendingOrderViewModel.Deactivate();
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }
        public ISymbolTradeViewModel TradeViewModel { get; }
        public ISymbolPendingOrderViewModel PendingOrderViewModel { get; }

        public bool ShowAdvanced { get; }
        public bool ShowMarketOrder
        {
            get => _showMarketOrder.Get();
            private set => _showMarketOrder.Set(value);
        }
        public bool LimitOrderSelected
        {
            get => _limitOrderSelected.Get();
            private set => _limitOrderSelected.Set(value);
        }
        public bool StopOrderSelected
        {
            get => _stopOrderSelected.Get();
            private set => _stopOrderSelected.Set(value);
        }
        public bool StopLimitOrderSelected
        {
            get => _stopLimitOrderSelected.Get();
            private set => _stopLimitOrderSelected.Set(value);
        }

        public IMobileCommand MarketOrderCommand { get; }
        public IMobileCommand MarketOrderLongTapCommand { get; }
        public IMobileCommand LimitOrderCommand { get; }
        public IMobileCommand LimitOrderLongTapCommand { get; }
        public IMobileCommand StopOrderCommand { get; }
        public IMobileCommand StopOrderLongTapCommand { get; }
        public IMobileCommand StopLimitOrderCommand { get; }
        public IMobileCommand StopLimitOrderLongTapCommand { get; }
        public INavigationCommand NavigateToNewOrderScreenCommand { get; }

        /// <summary>
        /// The flags are set first, then the pending child is deactivated before the trade child is
        /// activated, so the two children are never active together.
        /// </summary>
        private void SwitchToMarketOrder()
        {
            ShowMarketOrder = true;
            LimitOrderSelected = false;
            StopOrderSelected = false;
            StopLimitOrderSelected = false;

            PendingOrderViewModel.Deactivate();
            TradeViewModel.Activate();
        }

        private void SwitchToLimitOrder() => SwitchToPendingOrder(PendingOrderType.Limit);

        private void SwitchToStopOrder() => SwitchToPendingOrder(PendingOrderType.Stop);

        private void SwitchToStopLimitOrder() => SwitchToPendingOrder(PendingOrderType.StopLimit);

        /// <summary>
        /// Only Limit, Stop and StopLimit reach this method. For example, Stop gives
        /// ShowMarketOrder false, LimitOrderSelected false, StopOrderSelected true and
        /// StopLimitOrderSelected false.
        /// </summary>
        private void SwitchToPendingOrder(PendingOrderType pendingOrderType)
        {
            ShowMarketOrder = false;
            LimitOrderSelected = pendingOrderType == PendingOrderType.Limit;
            StopOrderSelected = pendingOrderType == PendingOrderType.Stop;
            StopLimitOrderSelected = pendingOrderType == PendingOrderType.StopLimit;

            TradeViewModel.Deactivate();
            PendingOrderViewModel.Activate(pendingOrderType);
        }

        /// <summary>
        /// Pushes the create-order screen on the requested tab and suspends until that screen
        /// completes the task. The method then either clears the chart's selected sheet or writes
        /// the returned data into the shared contexts and switches the panel to match.
        /// </summary>
        private async void OnOrderLongTap(CreateOrderTabKind createOrderTabKind)
        {
            try
            {
                // The create-order screen gets this source through its parameters, and execution
                // resumes after the await once a result is set on it.
                var taskCompletionSource = new TaskCompletionSource<CreateOrderResult>();
                // Seeds the screen with the current values of every shared context, leaving two
                // CreateOrderData slots null. The back button is Back for the Market tab and
                // Cancel for the pending tabs.
                _navigationService.Push(typeof(CreateOrderViewModel), new CreateOrderViewModelParameters
                {
                    DesiredTabKind = createOrderTabKind,
                    AfterPlaceOrderNavigationAction = AfterPlaceOrderNavigationAction.NavigateBack,
                    SymbolName = _symbolContext.Value.Name,
                    IsOpenedFromFullScreenChart = true,
                    TradeSide = _tradeSideContext.Value,
                    EntryPrice = _entryPriceContext.Value.Value,
                    Size = _sizeContext.Value,
                    CreateOrderData = new CreateOrderData(_entryPriceContext.OrderTriggerMethod,
                                                          _orderExpiryContext.IsEnabled,
                                                          _orderExpiryContext.ExpiryDateTime,
                                                          _commentContext.Value,
                                                          _stopLossContext.IsEnabled,
                                                          _stopLossContext.PipsValue,
                                                          null,
                                                          _stopLossContext.IsTrailing,
                                                          _stopLossContext.TriggerMethod,
                                                          _stopLossContext.IsGuaranteed,
                                                          _takeProfitContext.IsEnabled,
                                                          _takeProfitContext.PipsValue,
                                                          null,
                                                          _stopLimitRangeContext.Value),
                    TaskCompletionSource = taskCompletionSource,
                    BackButton = createOrderTabKind == CreateOrderTabKind.Market
                        ? BackButtonType.Back
                        : BackButtonType.Cancel
                });

                var createOrderResult = await taskCompletionSource.Task;

                // When an order was placed, the chart's selected sheet is reset to its default and
                // the contexts are left as they were.
                if (createOrderResult.DidCreateOrder)
                {
                    _threadSafeChartContext.SelectedSheetContext.SetValue(default);
                    return;
                }

                // Otherwise the screen's data is copied into the shared contexts before the tab
                // switch, so the newly activated child sees the updated values.
                await createOrderResult.TrySetDataInContexts(_symbolRepository,
                                                             _symbolContext,
                                                             _sizeContext,
                                                             _tradeSideContext,
                                                             _entryPriceContext,
                                                             _orderExpiryContext,
                                                             _commentContext,
                                                             _stopLossContext,
                                                             _takeProfitContext,
                                                             _stopLimitRangeContext,
                                                             _privateCancellationToken.PublicToken);

                // Mirrors the tab the user last had open on the create-order screen. For example,
                // a Limit result calls SwitchToLimitOrder.
                switch (createOrderResult.TabKind)
                {
                    case CreateOrderTabKind.Market:
                        SwitchToMarketOrder();
                        break;
                    case CreateOrderTabKind.Limit:
                        SwitchToLimitOrder();
                        break;
                    case CreateOrderTabKind.Stop:
                        SwitchToStopOrder();
                        break;
                    case CreateOrderTabKind.StopLimit:
                        SwitchToStopLimitOrder();
                        break;
                    default:
                        // The catch below only handles OperationCanceledException, so this
                        // exception is not handled inside the method.
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }

        /// <summary>
        /// The private token is cancelled last, which stops any TrySetDataInContexts call still
        /// awaiting in OnOrderLongTap.
        /// </summary>
        public void Dispose()
        {
            SymbolTradeHeaderViewModel.Dispose();
            TradeViewModel.Dispose();
            PendingOrderViewModel.Dispose();
            _sizePersistenceService.Dispose();
            NavigateToNewOrderScreenCommand.Dispose();
            MarketOrderCommand.Dispose();
            MarketOrderLongTapCommand.Dispose();
            LimitOrderCommand.Dispose();
            StopOrderCommand.Dispose();
            StopLimitOrderCommand.Dispose();
            LimitOrderLongTapCommand.Dispose();
            StopOrderLongTapCommand.Dispose();
            StopLimitOrderLongTapCommand.Dispose();
            _showMarketOrder.Dispose();
            _limitOrderSelected.Dispose();
            _stopOrderSelected.Dispose();
            _stopLimitOrderSelected.Dispose();
            _spotQuotesAutoSubscriber.Dispose();
            _orderExpiryContext.Dispose();
            _privateCancellationToken.TryCancel();
        }
    }
}
