/*
 * Predicate deciding whether a single proxy passes the filter.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Filter
{
    public interface IProxyFilter
    {
        bool Matches(IProxyInfo proxyInfo);
    }
}
