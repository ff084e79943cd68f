namespace Mobile.Indicators.Interfaces
{
    /// <summary>
    /// Gives an indicator the indicators of its chart.
    /// </summary>
    public interface IIndicatorAccessor
    {
    }
}
