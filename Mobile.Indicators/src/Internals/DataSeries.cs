namespace Mobile.Indicators.Internals
{
    /// <summary>
    /// Values by bar index; an index with no value reads as NaN.
    /// </summary>
    public interface DataSeries
    {
        double this[int index] { get; set; }

        int Count { get; }
    }
}
