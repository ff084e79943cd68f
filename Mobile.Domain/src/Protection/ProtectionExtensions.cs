using Mobile.Domain.Traders;

namespace Mobile.Domain.Protection
{
    public static class ProtectionExtensions
    {
        /// <summary>
        /// +1 when the protection lies above the entry price (take profit of a buy, stop loss of a
        /// sell), -1 when it lies below.
        /// </summary>
        public static int GetDirectionCoefficient(this IProtection protection)
        {
            var isAbove = (protection.ProtectionType == ProtectionType.TakeProfit) == (protection.TradeSide == TradeSide.Buy);
            return isAbove ? 1 : -1;
        }

        /// <summary>Whether the given price differs from the protection's current price.</summary>
        public static bool HasProtectionPriceChanges(this IProtection protection, double? price)
        {
            var newPrice = price.HasValue ? (decimal)price.Value : (decimal?)null;
            return newPrice != protection.ProtectionPrice;
        }
    }
}
