namespace Mobile.Domain.Copy.Roi
{
    /// <summary>
    /// The span trade statistics are counted over.
    /// </summary>
    public enum TradeStatisticPeriod
    {
        AllTime,
        ThreeMonths,
        TradeMonth,
        Year,
        All = AllTime,
        Month3 = ThreeMonths,
        /// <summary>The whole trade history, as AllTime.</summary>
        TradeHistory = AllTime
    }
}
