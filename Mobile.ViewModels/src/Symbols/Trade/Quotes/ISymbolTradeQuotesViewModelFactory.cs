/*
 * Creates quotes view models from a symbol context and a size context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Trade.Quotes
{
    public interface ISymbolTradeQuotesViewModelFactory
    {
        ISymbolTradeQuotesViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext);
    }
}
