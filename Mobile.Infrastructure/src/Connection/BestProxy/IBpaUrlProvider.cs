/*
 * Exposes the proxy list URL as a single string property.
 */
namespace Mobile.Infrastructure.Connection.BestProxy
{
	public interface IBpaUrlProvider
	{
		string ProxyListUrl { get; }
	}
}
