using Mobile.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Validation
{
    /// <summary>
    /// A pending order must not fill at once: limits sit on the far side of the market from stops.
    /// Without a quote there is nothing to compare with, so the price passes.
    /// </summary>
    public static partial class TradeOperationHelper
    {
        public static bool IsSellLimitOrderEntryPriceValid(Quote? bid, decimal entryPrice)
        {
            return bid == null || entryPrice > bid.Value.Value;
        }

        public static bool IsBuyLimitOrderEntryPriceValid(Quote? ask, decimal entryPrice)
        {
            return ask == null || entryPrice < ask.Value.Value;
        }

        public static bool IsBuyStopOrderEntryPriceValid(Quote? ask, decimal entryPrice)
        {
            return ask == null || entryPrice > ask.Value.Value;
        }

        public static bool IsSellStopOrderEntryPriceValid(Quote? bid, decimal entryPrice)
        {
            return bid == null || entryPrice < bid.Value.Value;
        }
    }
}
