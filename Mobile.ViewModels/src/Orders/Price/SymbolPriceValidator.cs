/*
 * Extension checks for a price. One checks it against a fixed range, and the other requires a
 * positive price that is an exact multiple of the symbol's minimum change.
 */
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Orders.Price
{
    public static class SymbolPriceValidator
    {
        public static readonly decimal MaxPriceValue = 10000000000000m;

        public static bool PriceIsInValidRange(this decimal price)
        {
            return price > 0.0m && price < MaxPriceValue;
        }

        public static bool IsValidPrice(this decimal price, ISymbol symbol)
        {
            if (symbol == null || !symbol.HasQuotes())
            {
                // With no symbol or no quotes there is no precision to check against, so any price
                // passes, including zero or negative ones.
                return true;
            }

            return price > 0.0m && price.IsCorrectPrecision(symbol.DigitsInfo.MinimumChange);
        }

        public static bool IsCorrectPrecision(this decimal value, decimal precision)
        {
            // Example with precision 0.01: 1.25 % 0.01 is 0 and passes, while 1.255 leaves 0.005
            // and fails.
            return value < MaxPriceValue && value % precision == 0.0m;
        }
    }
}
