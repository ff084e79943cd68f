/*
 * Builds the proxy list URL once from the build configuration and exposes it as a read-only
 * property.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    [Export(typeof(IBpaUrlProvider))]
    public class BpaUrlProvider : IBpaUrlProvider
    {
        public BpaUrlProvider(IBuildConfiguration buildConfiguration)
        {
            ProxyListUrl = buildConfiguration.NewBpaProxyListUrl;

            // A count of 5 turns the URL into "<url>?count=5"; a null count leaves it unchanged.
            if (buildConfiguration.NewBpaProxyCount is int count)
            {
                ProxyListUrl += $"?count={count}";
            }
        }

        public string ProxyListUrl { get; }
    }
}
