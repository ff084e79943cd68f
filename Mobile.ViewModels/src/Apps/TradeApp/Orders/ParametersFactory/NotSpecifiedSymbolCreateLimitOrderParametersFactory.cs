/*
 * Builds create-order parameters that open the Limit tab with no symbol chosen.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory
{
    public class NotSpecifiedSymbolCreateLimitOrderParametersFactory : ICreateLimitOrderParametersFactory
    {
        public CreateOrderViewModelParameters Create()
        {
            // SymbolName is left at its default, unlike the symbol-context factory that fills it
            // from the current symbol.
            var parameters = new CreateOrderViewModelParameters
            {
                DesiredTabKind = CreateOrderTabKind.Limit
            };

            return parameters;
        }
    }
}
