namespace Mobile.Domain.Trading.Orders
{
    /// <summary>A repository kept up to date by the server's real-time order events.</summary>
    public interface IOrderRepositoryRealTimeEventsProvider
    {
    }
}
