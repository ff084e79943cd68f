/*
 * An empty interface; implementing it adds no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ISymbolStatusMessageForCreateOrderViewModel
    {
    }
}
