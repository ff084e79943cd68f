/*
 * Chart view model for an order that is still being drafted, built on the shared trade view model
 * base with pending-order types. The constructor uses the two factories to build stop-loss and
 * take-profit protections for the prototype before the base constructor runs, and it passes the
 * remaining factories through unchanged. Compared with the base, this class ignores long taps and
 * reports itself as always selected, so the draft's lines stay in their selected state.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Protection;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice;
using Mobile.ViewModels.Chart.Trades.PendingOrders.Protection;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    [Export(InstanceKind.Instance, ExportContracts.Chart, typeof(IChartPendingOrderPrototypeViewModel))]
    public class ChartPendingOrderPrototypeViewModel
        : ChartTradeViewModelBase<IPendingOrderEntryPriceViewModel, IOrder, IPendingOrderProtection>,
            IChartPendingOrderPrototypeViewModel
    {
        public ChartPendingOrderPrototypeViewModel(
            INavigationService navigationService,
            IOrderPrototype orderPrototype,
            IPanelContext panelContext,
            IOrderPrototypeEntryPriceViewModelFactory entryPriceLineViewModelFactory,
            IFactory<IOrderPrototype, IOrderPrototypeStopLossProtection> orderPrototypeStopLossFactory,
            IFactory<IOrderPrototype, IOrderPrototypeTakeProfitProtection> orderPrototypeTakeProfitFactory,
            IChartPendingOrderProtectionViewModelFactory chartPendingOrderProtectionViewModelFactory,
            IFactory<IOrder, IOrderEntryPriceValidatableValueSource> orderEntryPriceValueSourceFactory)
            : base(
                navigationService,
                orderPrototype,
                panelContext,
                entryPriceLineViewModelFactory,
                orderPrototypeStopLossFactory.Create(orderPrototype),
                orderPrototypeTakeProfitFactory.Create(orderPrototype),
                chartPendingOrderProtectionViewModelFactory,
                orderEntryPriceValueSourceFactory)
        {
        }

        /// <summary>
        /// Left empty on purpose, so a long tap on the draft order triggers nothing.
        /// </summary>
        public override void HandleLongTap()
        {
        }

        /// <summary>
        /// Replaces the base class's selection rule, so the draft stays selected whatever that rule
        /// would return.
        /// </summary>
        protected override bool CalculateIsSelected()
        {
            return true;
        }
    }
}
