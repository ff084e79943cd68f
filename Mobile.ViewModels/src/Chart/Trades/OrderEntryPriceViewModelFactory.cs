/*
 * Builds the chart's entry price view model for a pending order. It passes the caller's order,
 * panel context and price source together with three dependencies injected once. As a singleton,
 * its only state is those readonly dependencies, so one instance serves every chart.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Orders.Factories;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.Singleton, typeof(IOrderEntryPriceViewModelFactory))]
    public class OrderEntryPriceViewModelFactory : IOrderEntryPriceViewModelFactory
    {
        private readonly IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> _pendingOrderDetailsViewModelFactory;
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public OrderEntryPriceViewModelFactory(IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> pendingOrderDetailsViewModelFactory,
                                               IOrderCommandFactory orderCommandFactory,
                                               ITradingCommandService tradingCommandService)
        {
            _pendingOrderDetailsViewModelFactory = pendingOrderDetailsViewModelFactory;
            _orderCommandFactory = orderCommandFactory;
            _tradingCommandService = tradingCommandService;
        }

        /// <summary>
        /// Unlike the prototype factory, it also passes on the order command factory and the
        /// trading command service. Each call returns a new view model.
        /// </summary>
        public IPendingOrderEntryPriceViewModel Create(IOrder order, IPanelContext panelContext, IEntryPriceValidatableValueSource entryPriceValidatableValueSource)
        {
            return new PendingOrderEntryPriceViewModel(order, panelContext, entryPriceValidatableValueSource, _pendingOrderDetailsViewModelFactory,
                                                       _orderCommandFactory, _tradingCommandService);
        }
    }
}
