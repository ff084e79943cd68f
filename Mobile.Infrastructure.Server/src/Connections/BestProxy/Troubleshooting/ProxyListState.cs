/*
 * Troubleshooting state named ServerProxyInfos, carrying the proxy snapshots that
 * ProxyListRepositoryTroubleshootingProvider assigns.
 */
using System.Collections.Generic;
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Troubleshooting
{
	public class ProxyListState : IServiceState
	{
		public string Name { get; } = "ServerProxyInfos";
		public IEnumerable<ProxyInfoState> Proxies { get; set; }
	}
}
