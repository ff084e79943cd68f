namespace Mobile.Domain.Symbols.Quotes.ValueSources
{
    /// <summary>
    /// How far a price moved: in pips and in percent of the starting price.
    /// </summary>
    public struct PriceDeviation
    {
        public PriceDeviation(decimal priceDeviationInPips, decimal priceDeviationInPercentage)
        {
            PriceDeviationInPips = priceDeviationInPips;
            PriceDeviationInPercentage = priceDeviationInPercentage;
        }

        public decimal PriceDeviationInPips { get; }

        public decimal PriceDeviationInPercentage { get; }
    }
}
