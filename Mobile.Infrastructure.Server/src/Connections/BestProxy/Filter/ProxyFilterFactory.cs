/*
 * Hands out a new ProxyFilter per call; the filter keeps no state.
 */
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Filter
{
	[Export(typeof(IProxyFilterFactory))]
	public class ProxyFilterFactory : IProxyFilterFactory
	{
		public IProxyFilter CreateFilter()
		{
			return new ProxyFilter();
		}
	}
}
