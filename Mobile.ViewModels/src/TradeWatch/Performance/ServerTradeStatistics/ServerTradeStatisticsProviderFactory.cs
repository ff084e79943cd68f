namespace Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    /// <summary>
    /// Implements its empty factory interface; the class declares no members.
    /// </summary>
    public class ServerTradeStatisticsProviderFactory : IServerTradeStatisticsProviderFactory
    {
    }
}
