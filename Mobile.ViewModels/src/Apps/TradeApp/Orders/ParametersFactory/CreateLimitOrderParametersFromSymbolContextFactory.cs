/*
 * Builds create-order parameters that open the Limit tab for the symbol the injected symbol
 * context holds when Create runs.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory
{
    public class CreateLimitOrderParametersFromSymbolContextFactory : ICreateLimitOrderParametersFactory
    {
        private readonly ISymbolContext _symbolContext;

        public CreateLimitOrderParametersFromSymbolContextFactory(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;
        }

        /// <summary>
        /// The context is read on each call, not at construction, so later symbol changes show up
        /// in the next result.
        /// </summary>
        public CreateOrderViewModelParameters Create()
        {
            var parameters = new CreateOrderViewModelParameters
            {
                DesiredTabKind = CreateOrderTabKind.Limit,
                SymbolName = _symbolContext.Value.Name
            };

            return parameters;
        }
    }
}
