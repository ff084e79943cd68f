/*
 * Resolves a host name to a sequence of IP address strings asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Connection.BestProxy
{
	public interface IDnsResolver
	{
		Task<IEnumerable<string>> GetIPAddressListAsync(string hostName);
	}
}
