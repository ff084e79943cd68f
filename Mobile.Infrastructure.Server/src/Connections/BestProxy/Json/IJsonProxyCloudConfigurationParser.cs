/*
 * Parses string content into a JSON proxy cloud configuration.
 */
namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
    public interface IJsonProxyCloudConfigurationParser
    {
        JsonProxyCloudConfiguration Parse(string content);
    }
}
