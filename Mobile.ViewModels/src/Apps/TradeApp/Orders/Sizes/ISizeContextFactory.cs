/*
 * Creates a size context for one symbol and one default order size group.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    public interface ISizeContextFactory
    {
        ISizeContext Create( ISymbol symbolModel, DefaultOrderSizeGroup group);
    }
}
