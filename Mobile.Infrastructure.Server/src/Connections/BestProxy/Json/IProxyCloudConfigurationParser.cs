/*
 * Parses string content into a domain proxy configuration.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
    public interface IProxyCloudConfigurationParser
    {
        IProxyConfiguration Parse(string content);
    }
}
