/*
 * Part of a static helper that decides whether an entry price suits a pending order of a given
 * command type, passing the bid to sell-side checks and the ask to buy-side checks; either quote
 * may be null.
 */
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Legacy;

namespace Mobile.ViewModels.Validation
{
    public static partial class TradeOperationHelper
    {
        /// <param name="bid"> Nullable value</param>
        /// <param name="ask">Nullable value</param>
        public static bool IsEntryPriceValidForSpot(TradeCommand tradeCommandType, Quote? bid, Quote? ask, decimal entryPrice)
        {
            switch (tradeCommandType)
            {
                case TradeCommand.SellLimit:
                    return IsSellLimitOrderEntryPriceValid(bid, entryPrice);

                case TradeCommand.BuyLimit:
                    return IsBuyLimitOrderEntryPriceValid(ask, entryPrice);

                // Stop and stop-limit orders share one check per side.
                case TradeCommand.BuyStop:
                case TradeCommand.BuyStopLimit:
                    return IsBuyStopOrderEntryPriceValid(ask, entryPrice);

                case TradeCommand.SellStop:
                case TradeCommand.SellStopLimit:
                    return IsSellStopOrderEntryPriceValid(bid, entryPrice);

                // These commands, and any command not listed, are accepted without looking at the
                // price or the quotes.
                case TradeCommand.MarketIfTouched:
                case TradeCommand.Stop:
                    return true;
                default:
                    return true;
            }
        }
    }
}
