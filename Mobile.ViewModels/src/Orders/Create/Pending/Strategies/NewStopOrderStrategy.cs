/*
 * Singleton stop-order strategy: sell stop prices are validated against the symbol's Bid and buy
 * stop prices against its Ask by TradeOperationHelper.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Orders.Create.Pending.Strategies
{
    [Export(InstanceKind.Singleton, typeof(INewStopOrderStrategy))]
    public class NewStopOrderStrategy : NewOrderStrategyBase, INewStopOrderStrategy
    {
        public override bool CanSell(ISymbol symbol, decimal sellPrice)
        {
            // Same quote sides as the limit strategy; only the helper's validity rule differs.
            return TradeOperationHelper.IsSellStopOrderEntryPriceValid(symbol.Bid, sellPrice);
        }

        public override bool CanBuy(ISymbol symbol, decimal buyPrice)
        {
            return TradeOperationHelper.IsBuyStopOrderEntryPriceValid(symbol.Ask, buyPrice);
        }
    }
}
