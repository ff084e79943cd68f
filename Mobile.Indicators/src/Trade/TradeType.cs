/*
 * Enum with exactly two trade values: Buy and Sell.
 */
namespace Mobile.Indicators.Trade
{
    public enum TradeType
    {
        Buy,
        Sell
    }
}
