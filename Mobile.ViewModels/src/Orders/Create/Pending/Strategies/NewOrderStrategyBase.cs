/*
 * Shared base for new pending order strategies, leaving both price checks abstract for each order
 * type.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Orders.Create.Pending.Strategies
{
    public abstract class NewOrderStrategyBase : INewOrderStrategy
    {
        public abstract bool CanSell(ISymbol symbol, decimal sellPrice);
        public abstract bool CanBuy(ISymbol symbol, decimal buyPrice);
    }
}
