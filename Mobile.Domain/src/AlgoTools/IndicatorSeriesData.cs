namespace Mobile.Domain.AlgoTools
{
    /// <summary>
    /// Values of one indicator series, written from StartIndex on.
    /// </summary>
    public sealed record IndicatorSeriesData(string Identity, int StartIndex, double[] Values);
}
