namespace Mobile.Infrastructure.Server.Repositories.Orders
{
    /// <summary>The repository whose order events the trading journal records.</summary>
    public interface IOrderRepositoryJournalEventsProvider
    {
    }
}
