/*
 * Builds the parameters that open the order-creation screen on the market tab for the symbol the
 * injected symbol context currently holds, and is registered so that a new instance is created on
 * each resolution.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory
{
    [Export(InstanceKind.CreateNew, typeof(ICreateMarketOrderParametersFromSymbolContextFactory))]
    public class CreateMarketOrderParametersFromSymbolContextFactory : ICreateMarketOrderParametersFromSymbolContextFactory
    {
        private readonly ISymbolContext _symbolContext;

        public CreateMarketOrderParametersFromSymbolContextFactory(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;
        }

        /// <summary>
        /// Reads the symbol name when called, so each call reflects the context's current value
        /// rather than its value at construction.
        /// </summary>
        public CreateOrderViewModelParameters Create()
        {
            return new CreateOrderViewModelParameters
            {
                DesiredTabKind = CreateOrderTabKind.Market,
                SymbolName = _symbolContext.Value.Name
            };
        }
    }
}
