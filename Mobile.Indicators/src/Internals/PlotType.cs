namespace Mobile.Indicators.Internals
{
    /// <summary>
    /// How an indicator line is drawn; stored by its integer value.
    /// </summary>
    public enum PlotType
    {
        Line,
        Histogram,
        Points,
        DiscontinuousLine
    }
}
