/*
 * Shows a placed pending order on the chart. The constructor builds the order's stop loss and take
 * profit protections through the pending order protection factory. It hands them, with the other
 * services and factories, to the shared chart trade base. Unlike the draft order entry, long tap
 * is handled here: it navigates to the order's modify screen.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Protection;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice;
using Mobile.ViewModels.Chart.Trades.PendingOrders.Protection;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    /// <summary>
    /// Chart entry for a placed pending order.
    /// </summary>
    [Export(InstanceKind.Instance, ExportContracts.Chart, typeof(IChartPendingOrderViewModel))]
    public class ChartPendingOrderViewModel
        : ChartTradeViewModelBase<IPendingOrderEntryPriceViewModel, IOrder, IPendingOrderProtection>,
            IChartPendingOrderViewModel
    {
        /// <summary>
        /// Both protections are created from the same order instance that is passed to the base.
        /// They are created while the base constructor arguments are evaluated, so they exist
        /// before the base runs.
        /// </summary>
        public ChartPendingOrderViewModel(
            INavigationService navigationService,
            IOrder order,
            IPanelContext panelContext,
            IOrderEntryPriceViewModelFactory entryPriceLineViewModelFactory,
            IPendingOrderProtectionFactory pendingOrderProtectionFactory,
            IChartPendingOrderProtectionViewModelFactory chartPendingOrderProtectionViewModelFactory,
            IFactory<IOrder, IOrderEntryPriceValidatableValueSource> orderEntryPriceValueSourceFactory)
            : base(
                navigationService,
                order,
                panelContext,
                entryPriceLineViewModelFactory,
                pendingOrderProtectionFactory.CreateStopLossProtection(order),
                pendingOrderProtectionFactory.CreateTakeProfitProtection(order),
                chartPendingOrderProtectionViewModelFactory,
                orderEntryPriceValueSourceFactory)
        {
        }

        /// <summary>
        /// Long tap opens the modify screen for this order by its id. The flag tells that screen it
        /// was reached from the full-screen chart.
        /// </summary>
        public override void HandleLongTap()
        {
            // The parameters carry only the order's id, not the order object, together with the
            // full-screen chart flag.
            var navigationParameters = new ModifyPendingOrderViewModelParameters
                                       {
                                           OrderId = Trade.Id,
                                           IsOpenedFromFullScreenChart = true
                                       };
            // The modify screen is chosen by its view model type, and the parameters object is
            // handed to it through the push.
            NavigationService.Push(typeof(ModifyPendingOrderViewModel),
                navigationParameters);
        }
    }
}
