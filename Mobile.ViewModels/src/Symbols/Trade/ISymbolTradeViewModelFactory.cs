/*
 * Builds a trade view model from symbol and size contexts and a method name string.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Mobile.Domain.Context;

    public interface ISymbolTradeViewModelFactory
    {
        ISymbolTradeViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, string methodName);
    }
}
