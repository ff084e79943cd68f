/*
 * Declares the factory that ties a size context and a symbol context to a size persistence
 * service.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public interface ISizePersistenceServiceFactory
    {
        ISizePersistenceService Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
