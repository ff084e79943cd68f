/*
 * Checks a parsed JSON proxy configuration; the void return means failures are signalled other
 * than by a result.
 */
namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
    public interface IJsonProxyCloudConfigurationValidator
    {
        void Validate(JsonProxyCloudConfiguration proxyCloudConfiguration);
    }
}
