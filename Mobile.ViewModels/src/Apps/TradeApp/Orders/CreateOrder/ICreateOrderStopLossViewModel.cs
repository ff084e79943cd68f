using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// StopLoss editor of the new-order form.
    /// </summary>
    public interface ICreateOrderStopLossViewModel : ISymbolStopLossViewModel
    {
    }
}
