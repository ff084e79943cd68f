namespace Mobile.Domain.Deals
{
    /// <summary>
    /// Whether a deal was executed at market or from a limit order.
    /// </summary>
    public enum DealType
    {
        Market = 0,
        Limit = 1
    }
}
