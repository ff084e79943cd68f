/*
 * Pings a sequence of addresses one after another through the ping wrapper and collects one result
 * per address, in input order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Network;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Network.Ping
{
    public class CustomPingService : ICustomPingService
    {
        private readonly IPingApiWrapper _pingApiWrapper;

        public CustomPingService(IPingApiWrapper pingApiWrapper)
        {
            _pingApiWrapper = pingApiWrapper;
        }

        /// <summary>
        /// Cancellation is checked only between addresses. A cancelled token throws
        /// TaskCanceledException before the next address, and any results gathered so far are
        /// discarded. An empty address list returns an empty collection without calling the
        /// wrapper.
        /// </summary>
        public async Task<IReadOnlyCollection<CustomPingResult>> PingEachAsync(
            IEnumerable<string> addresses,
            int times,
            System.TimeSpan eachAttemptTimeout,
            IPublicCancellationToken publicCancellationToken)
        {
            var result = new List<CustomPingResult>();
            foreach (var address in addresses)
            {
                if (publicCancellationToken.IsCanceled)
                {
                    throw new TaskCanceledException();
                }

                var addressPingResult = await _pingApiWrapper.PingAddressAsync(
                    address,
                    times,
                    eachAttemptTimeout,
                    publicCancellationToken);
                result.Add(addressPingResult);
            }

            return result;
        }
    }
}
