/*
 * Builds a quick trade view model for one symbol context, size context and method name.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    public interface ISymbolQuickTradeViewModelFactory
    {
        ISymbolQuickTradeViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, string methodName);
    }
}
