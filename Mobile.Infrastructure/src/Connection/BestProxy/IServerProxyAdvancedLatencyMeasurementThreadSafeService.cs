/*
 * Measures advanced latency for one proxy asynchronously, bounded by a timeout from the caller.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Connection.BestProxy
{
	public interface IServerProxyAdvancedLatencyMeasurementThreadSafeService
	{
		Task<IAdvancedLatencyInfo> MeasureSingleProxyAsync(IProxyInfo proxyInfo, TimeSpan timeout);
	}
}
