namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// One step of a tiered leverage: up to Volume the given Leverage applies.
    /// </summary>
    public sealed class DynamicLeverageTier
    {
        public DynamicLeverageTier(decimal volume, decimal leverage)
        {
            Volume = volume;
            Leverage = leverage;
        }

        public decimal Volume { get; }

        public decimal Leverage { get; }
    }
}
