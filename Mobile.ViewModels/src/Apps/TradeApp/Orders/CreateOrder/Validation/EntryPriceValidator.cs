/*
 * Checks an entry price for a pending order against the symbol's current quotes and returns a
 * message or null. The checks run in a fixed order: market on open needs nothing, then the price
 * must exist and be positive, and only then is the side checked. Direction is checked by mapping
 * side and order type to a trade command and asking the trade helper. The error text only names
 * which quote the price must be below or above.
 */
using Core.Container.Attributes;
using Mobile.Domain.Legacy;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    /// <summary>
    /// A buy limit must be below the ask and a buy stop (or stop limit) above it; a sell limit above
    /// the bid and a sell stop below it. Market on open takes no price check.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IEntryPriceValidator))]
    public class EntryPriceValidator : IEntryPriceValidator
    {
        public string GetErrorOrNull(ISymbol symbol, TradeSide tradeSide, PendingOrderType pendingOrderType, decimal? entryPrice)
        {
            // This comes first, so a market on open order passes even with no price at all.
            if (pendingOrderType == PendingOrderType.MarketOnOpen)
            {
                return null;
            }

            if (!entryPrice.HasValue)
            {
                return MobileStrings.TheValueShouldNotBeEmpty;
            }

            // This runs before the quote check, so zero and negative prices never reach the trade
            // helper.
            if (entryPrice.Value <= 0)
            {
                return MobileStrings.TheValueShouldBeGreaterThanZero;
            }

            var tradeCommand = GetTradeCommand(tradeSide, pendingOrderType);
            if (TradeOperationHelper.IsEntryPriceValidForSpot(tradeCommand, symbol.Bid, symbol.Ask, entryPrice.Value))
            {
                return null;
            }

            var isBuy = tradeSide == TradeSide.Buy;
            var quote = isBuy ? symbol.Ask : symbol.Bid;
            // A null quote yields a null argument for the text, so the message still formats
            // without a price.
            var quoteText = string.Format(isBuy ? MobileStrings.Ask_0 : MobileStrings.Bid_0, quote?.GetFormattedPrice());
            // Only limit orders flip the direction; stop and stop limit share one rule. Traced:
            // buy limit is below the ask, sell limit is above the bid, buy stop is above the ask
            // and sell stop is below the bid.
            var mustBeBelow = pendingOrderType == PendingOrderType.Limit ? isBuy : !isBuy;
            // The result reads as the localized entry price label, then "<" or ">", then the quote
            // text, for example "EntryPrice < AskText".
            return string.Format("{0} {1} {2}", MobileStrings.EntryPrice, mustBeBelow ? "<" : ">", quoteText);
        }

        private static TradeCommand GetTradeCommand(TradeSide tradeSide, PendingOrderType pendingOrderType)
        {
            var isBuy = tradeSide == TradeSide.Buy;
            switch (pendingOrderType)
            {
                case PendingOrderType.Limit:
                    return isBuy ? TradeCommand.BuyLimit : TradeCommand.SellLimit;
                case PendingOrderType.StopLimit:
                    return isBuy ? TradeCommand.BuyStopLimit : TradeCommand.SellStopLimit;
                // Stop and any other type besides limit and stop limit map to a stop command.
                default:
                    return isBuy ? TradeCommand.BuyStop : TradeCommand.SellStop;
            }
        }
    }
}
