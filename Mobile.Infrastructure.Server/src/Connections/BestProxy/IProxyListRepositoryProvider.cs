/*
 * Exposes the proxy list repository in use.
 */
namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    public interface IProxyListRepositoryProvider
    {
        IProxyListRepository Repository { get; }
    }
}
