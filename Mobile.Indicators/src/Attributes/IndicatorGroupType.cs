namespace Mobile.Indicators.Attributes
{
    /// <summary>
    /// Sections of the add-indicator list, in display order; IndicesHidden is never listed.
    /// </summary>
    public enum IndicatorGroupType
    {
        Trend,
        Oscillators,
        Volatility,
        Other,
        IndicesHidden
    }
}
