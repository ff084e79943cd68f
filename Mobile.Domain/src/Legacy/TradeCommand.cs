/*
 * Trade command codes with explicit values 0 to 11; changing a number alters any value stored or
 * sent as an integer.
 */
namespace Mobile.Domain.Legacy
{
    public enum TradeCommand
    {
        Buy = 0,
        Sell = 1,
        BuyLimit = 2,
        SellLimit = 3,
        BuyStop = 4,
        SellStop = 5,
        BuyStopLimit = 6,
        SellStopLimit = 7,
        BuyMarketOnOpen = 8,
        SellMarketOnOpen = 9,
        MarketIfTouched = 10,
        Stop = 11
    }
}
