using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory
{
    public interface ICreateMarketOrderParametersFromSymbolContextFactory
    {
        CreateOrderViewModelParameters Create();
    }
}
