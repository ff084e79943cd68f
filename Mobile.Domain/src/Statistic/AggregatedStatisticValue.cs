namespace Mobile.Domain.Statistic
{
    /// <summary>One statistic over all trades of the period; null when unknown.</summary>
    public readonly struct AggregatedStatisticValue
    {
        public AggregatedStatisticValue(decimal? all)
        {
            All = all;
        }

        public decimal? All { get; }
    }
}
