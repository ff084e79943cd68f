/*
 * Translates a JSON string into a proxy connections collection.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Measure.ConnectionsInfo
{
    public interface IProxyConnectionsInfoTranslator
    {
        IProxyConnectionsCollection Translate(string json);
    }
}
