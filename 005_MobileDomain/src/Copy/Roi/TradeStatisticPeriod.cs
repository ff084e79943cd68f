namespace Mobile.Domain.Copy.Roi
{
    /// <summary>
    /// The span trade statistics are counted over.
    /// </summary>
    public enum TradeStatisticPeriod
    {
        AllTime,
        ThreeMonths,
        All = AllTime,
        Month3 = ThreeMonths
    }
}
