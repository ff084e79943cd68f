/*
 * Turns an order type into fixed English text rather than localized strings. Any type not listed,
 * including market, reads "Market".
 */
using Mobile.Domain.Trade;

namespace Mobile.ViewModels.Extensions
{
    public static class OrderTypeLocalizationExtensions
    {
        /// <summary>Display name of an order type, such as "Stop limit".</summary>
        public static string ToLocalizedString(this OrderType orderType) => orderType switch
        {
            OrderType.StopLimit => "Stop limit",
            OrderType.StopOut => "Stop out",
            OrderType.StopLossTakeProfit => "Stop loss / take profit",
            OrderType.Limit => "Limit",
            OrderType.Stop => "Stop",
            _ => "Market"
        };
    }
}
