/*
 * Singleton limit-order strategy that checks a sell limit price against the symbol's Bid and a buy
 * limit price against its Ask, leaving both rules to TradeOperationHelper.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Orders.Create.Pending.Strategies
{
    [Export(InstanceKind.Singleton, typeof (INewLimitOrderStrategy))]
    public class NewLimitOrderStrategy : NewOrderStrategyBase, INewLimitOrderStrategy
    {
        public override bool CanSell(Domain.Symbols.ISymbol symbol, decimal sellPrice)
        {
            // Only the Bid reaches the helper for sells, which decides which side of it is a valid
            // entry.
            return TradeOperationHelper.IsSellLimitOrderEntryPriceValid(symbol.Bid, sellPrice);
        }

        public override bool CanBuy(Domain.Symbols.ISymbol symbol, decimal buyPrice)
        {
            return TradeOperationHelper.IsBuyLimitOrderEntryPriceValid(symbol.Ask, buyPrice);
        }
    }
}
