/*
 * Reads the stored proxy list as an array, and writes it from any sequence of proxy infos.
 */
using System.Collections.Generic;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Connection.BestProxy
{
	public interface IProxyListSettingsStorage
	{
		IProxyInfo[] GetProxyListFromMemento();

		void SetProxies(IEnumerable<IProxyInfo> proxyInfo);
	}
}
