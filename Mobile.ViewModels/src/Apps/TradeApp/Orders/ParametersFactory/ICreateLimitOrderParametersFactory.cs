/*
 * Parameterless source of CreateOrderViewModelParameters that narrows the general order parameters
 * factory contract.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory
{
    public interface ICreateLimitOrderParametersFactory : Positions.ParametersFactory.ICreateOrderViewModelParametersFactory
    {
        CreateOrderViewModelParameters Create();
    }
}
