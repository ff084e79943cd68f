using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory
{
    public interface ICreateMarketOrderViewModelParametersFactory
    {
        CreateOrderViewModelParameters Create();
    }
}
