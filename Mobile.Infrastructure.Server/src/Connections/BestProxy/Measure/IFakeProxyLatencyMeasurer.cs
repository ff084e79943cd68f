/*
 * Returns latency info for a host asynchronously.
 */
using System.Threading.Tasks;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Measure
{
    public interface IFakeProxyLatencyMeasurer
    {
        Task<IAdvancedLatencyInfo> GetLatencyInfo(string host);
    }
}
