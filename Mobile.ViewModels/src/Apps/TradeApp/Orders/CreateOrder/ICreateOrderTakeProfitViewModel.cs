using Mobile.ViewModels.Controls.Base.TakeProfit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// TakeProfit editor of the new-order form.
    /// </summary>
    public interface ICreateOrderTakeProfitViewModel : ISymbolTakeProfitViewModel
    {
    }
}
