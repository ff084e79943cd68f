/*
 * Parameterless source of CreateOrderViewModelParameters, narrowing the general order view model
 * parameters factory.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory
{
    public interface ICreateMarketOrderViewModelParametersFactory : ICreateOrderViewModelParametersFactory
    {
        CreateOrderViewModelParameters Create();
    }
}
