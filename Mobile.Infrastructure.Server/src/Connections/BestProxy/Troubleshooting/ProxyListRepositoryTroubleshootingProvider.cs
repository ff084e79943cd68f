/*
 * Reports the proxy list for troubleshooting. It reads every proxy the repository returns for this
 * purpose and maps each one to a ProxyInfoState with its latency rendered as text. The repository
 * is taken from the provider once, at construction, so a later change to the provider's Repository
 * is not seen here.
 */
using System.Linq;
using Mobile.Domain.Application;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Parameters;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Troubleshooting
{
	public class ProxyListRepositoryTroubleshootingProvider : ITroubleshootingServiceStateProvider
	{
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IProxyListRepository _proxyListRepository;

		public ProxyListRepositoryTroubleshootingProvider(IProxyListRepositoryProvider proxyListRepositoryProvider,
			IBrokerConfigurationRepository brokerConfigurationRepository)
		{
			_proxyListRepository = proxyListRepositoryProvider.Repository;
			_brokerConfigurationRepository = brokerConfigurationRepository;
		}

		public IServiceState GetState()
		{
			var proxies = _proxyListRepository.GetAllProxiesForTroubleshooting() ;

			// ToArray builds the snapshot now, so the returned state does not change if the
			// repository changes afterwards.
			return new ProxyListState() { Proxies = proxies.Select(CreateProxyState).ToArray() };
		}

		private static ProxyInfoState CreateProxyState(IProxyInfo proxyInfo)
		{
			return new ProxyInfoState(proxyInfo.FriendlyName, proxyInfo.HostName, proxyInfo.IPAddress,
				proxyInfo.UserToProxyLatency.ToLatencyString());
		}
	}
}
