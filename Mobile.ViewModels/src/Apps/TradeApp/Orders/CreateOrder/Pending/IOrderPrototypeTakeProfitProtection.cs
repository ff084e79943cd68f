using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// TakeProfit of an order prototype, as the chart shows and edits it.
    /// </summary>
    public interface IOrderPrototypeTakeProfitProtection : IPendingOrderProtection
    {
    }
}
