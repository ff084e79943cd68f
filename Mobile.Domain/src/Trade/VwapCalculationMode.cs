namespace Mobile.Domain.Trade
{
    /// <summary>
    /// Which volume-weighted price an order is checked against.
    /// </summary>
    public enum VwapCalculationMode
    {
        Default,
        Base,
        MarketOrder,
        Close
    }
}
