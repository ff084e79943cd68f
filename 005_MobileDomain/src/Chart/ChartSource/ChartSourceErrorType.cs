namespace Mobile.Domain.Chart.ChartSource
{
    /// <summary>
    /// Unknown is zero, so a default value reads as Unknown.
    /// </summary>
    public enum ChartSourceErrorType
    {
        Unknown,
        SymbolDisabled,
        SymbolNotFound,
        InvalidData,
        RequestFrequencyExceeded,
    }
}
