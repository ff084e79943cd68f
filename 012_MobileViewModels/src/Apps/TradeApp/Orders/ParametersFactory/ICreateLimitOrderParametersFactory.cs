using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory
{
    public interface ICreateLimitOrderParametersFactory
    {
        CreateOrderViewModelParameters Create();
    }
}
