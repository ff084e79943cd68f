/*
 * Builds proxy sort strategies: one for CId connections with no inputs, one for server connections
 * keyed by plant id and environment.
 */
namespace Mobile.Infrastructure.Server.Connections.Server
{
    public interface IProxyListSortStrategyFactory
    {
        IProxyListSortStrategy CreateCidConnectionProxySortStrategy();

        IProxyListSortStrategy CreateServerConnectionProxySortStrategy(string plantId, string environment);
    }
}
