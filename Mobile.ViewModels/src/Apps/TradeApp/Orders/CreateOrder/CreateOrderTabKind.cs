/*
 * Lists the order entry tabs: market, limit, stop and stop-limit.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public enum CreateOrderTabKind
    {
        Market,
        Limit,
        Stop,
        StopLimit
    }
}
