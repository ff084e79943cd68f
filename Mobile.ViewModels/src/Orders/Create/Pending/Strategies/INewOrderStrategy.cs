/*
 * Checks whether a symbol may be sold or bought at a given price.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Orders.Create.Pending.Strategies
{
    public interface INewOrderStrategy
    {
        bool CanSell(ISymbol symbol, decimal sellPrice);

        bool CanBuy(ISymbol symbol, decimal buyPrice);
    }
}
