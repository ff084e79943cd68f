/*
 * Declares the factory that produces create-order parameters with no arguments.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory
{
    public interface ICreateMarketOrderParametersFromSymbolContextFactory
    {
        CreateOrderViewModelParameters Create();
    }
}
