namespace Mobile.Domain.Chart
{
    /// <summary>
    /// Has no HLC entry, unlike the ChartType string constants.
    /// </summary>
    public enum ChartPlotType
    {
        Bars,
        CandleSticks,
        Line,
        Dots,
        Area,
    }
}
