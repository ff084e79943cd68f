namespace Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    /// <summary>
    /// One row of the server trade statistics: a title and its preformatted value text.
    /// </summary>
    public interface IServerTradeStatisticItemViewModel
    {
        string Title { get; }
        string Value { get; }
    }
}
