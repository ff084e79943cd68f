/*
 * Pings one address a given number of times with a per-attempt timeout and returns a single
 * CustomPingResult; the call can be cancelled.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Network.Ping
{
    public interface IPingApiWrapper
    {
        Task<CustomPingResult> PingAddressAsync(string address, int times, System.TimeSpan eachAttemptTimeout, IPublicCancellationToken publicCancellationToken);
    }
}
