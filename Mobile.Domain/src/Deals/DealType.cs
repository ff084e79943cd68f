namespace Mobile.Domain.Deals
{
    /// <summary>
    /// Whether a deal was executed at market or from a limit order, its side, or the protection that closed it.
    /// </summary>
    public enum DealType
    {
        Market = 0,
        Limit = 1,
        Buy = 2,
        Sell = 3,
        StopLoss = 4,
        TakeProfit = 5
    }
}
