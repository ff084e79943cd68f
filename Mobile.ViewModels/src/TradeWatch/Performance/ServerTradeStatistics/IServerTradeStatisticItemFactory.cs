namespace Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    /// <summary>
    /// Factory contract that declares no members, so it exposes no operations.
    /// </summary>
    public interface IServerTradeStatisticItemFactory
    {
    }
}
