/*
 * Pings a set of addresses with a repeat count and a per-attempt timeout and returns a read-only
 * collection of CustomPingResult; each address takes the same parameters as IPingApiWrapper.
 */
using Core.Tools.Cancellation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Network.Ping
{
    public interface ICustomPingService
    {
        Task<IReadOnlyCollection<CustomPingResult>> PingEachAsync(IEnumerable<string> addresses, int times, System.TimeSpan eachAttemptTimeout, IPublicCancellationToken publicCancellationToken);
    }
}
