/*
 * Produces a proxy configuration in one of two ways. It either updates connection statuses for a
 * given proxy list and client IP, controlled by latency and live/demo flags, or tries to get an
 * already measured list. Both can be cancelled.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Connection.BestProxy
{
	public interface IProxyListDownloadManager
	{
		Task<IProxyConfiguration> UpdateConnectionStatusesAsync(
			IProxyInfo[] proxyList,
			string clientIp,
			bool updateLatencyAfterMeasure,
			IPublicCancellationToken cancellationToken,
			bool needToCheckLiveAndDemo);

		Task<IProxyConfiguration> TryGetMeasuredProxyListAsync(IPublicCancellationToken cancellationToken);
	}
}
