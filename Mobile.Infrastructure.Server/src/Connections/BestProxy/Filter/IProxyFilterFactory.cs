/*
 * Creates the proxy filter used to test proxies.
 */
namespace Mobile.Infrastructure.Server.Connections.BestProxy.Filter
{
    public interface IProxyFilterFactory
    {
        IProxyFilter CreateFilter();
    }
}
