namespace Mobile.Indicators.Internals
{
    /// <summary>
    /// The price series of the chart an indicator runs on.
    /// </summary>
    public interface MarketSeries
    {
        DataSeries Open { get; }

        DataSeries High { get; }

        DataSeries Low { get; }

        DataSeries Close { get; }
    }
}
