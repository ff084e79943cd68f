/*
 * Declares a factory that produces CreateOrderViewModelParameters without taking any input.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;


namespace Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory
{
    public interface ICreateOrderViewModelParametersFactory
    {
        public CreateOrderViewModelParameters Create();
    }
}
