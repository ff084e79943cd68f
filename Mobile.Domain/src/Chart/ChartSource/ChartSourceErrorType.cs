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
        /// <summary>The server refused the request for its frequency (per-minute limit).</summary>
        DataLimitation = RequestFrequencyExceeded,
        HistoryLoadFailedMinutelyLimit = RequestFrequencyExceeded,
        ServerError,
        ServerErrorOnHistoryLoad,
        Timeout,
        TimeOut = Timeout,
        /// <summary>More bars came than the chart source can hold.</summary>
        TooManyBarsInResponse,
    }
}
