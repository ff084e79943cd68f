/*
 * Asynchronously returns, for one proxy, its host name together with its IP addresses as a tuple.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Connection.BestProxy
{
	public interface IProxyHostNameResolver
	{
		Task<(string hostName, IReadOnlyCollection<string> ipAddresses)> GetHostAndIpAddressesAsync(
			IProxyInfo proxyInfo);
	}
}
