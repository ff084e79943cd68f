using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

namespace Mobile.Connection.Http
{
    [Export(typeof(ILocalHostChecker))]
    public class LocalHostChecker : ILocalHostChecker
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("LocalHostChecker");

        private readonly TimeSpan _dnsGetHostEntryDefaultTimeOut = 400.Milliseconds();
        public async Task<bool> IsLocalHostAsync(string url)
        {
            // Uri construction throws for a relative or malformed URL before any lookup starts.
            var hostName = new Uri(url).Host;
            var dnsResult = await Dns.GetHostEntryAsync(hostName);

            var isLocalHost = dnsResult.AddressList.Any(IsInLocalHostRange);
            if (!isLocalHost)
                return false;

            _logger.Info($"Dns for {hostName} resolved as: `local network`");
            return true;
        }

        public bool IsLocalHost(string url)
        {
            var hostName = new Uri(url).Host;
            var dnsResult = GetHostEntryWithTimeout(hostName, _dnsGetHostEntryDefaultTimeOut);

            // A timed-out or failed lookup counts as local host, so the sync form answers true
            // even though no address was resolved.
            if (dnsResult == null)
            {
                return true;
            }

            var isLocalHost = dnsResult.AddressList.Any(IsInLocalHostRange);
            if (!isLocalHost)
                return false;
            
            _logger.Info($"Dns for {hostName} resolved as: `local network`");
            return true;
        }
        
        /// <summary>
        /// Runs the blocking DNS call on a task and waits at most the timeout; the call itself
        /// keeps running after a timeout.
        /// </summary>
        private static IPHostEntry GetHostEntryWithTimeout(string hostName, TimeSpan timeout)
        {
            try
            {
                // The host's addresses: an address given as the host is its own (no reverse lookup).
                var lookup = Task.Run(() => new IPHostEntry { HostName = hostName, AddressList = Dns.GetHostAddresses(hostName) });
                if (lookup.Wait(timeout))
                {
                    return lookup.Result;
                }

                _logger.Warn($"Dns for {hostName} timed out");
                return null;
            }
            catch (Exception)
            {
                _logger.Warn($"Dns for {hostName} failed");
                return null;
            }
        }

        private static bool IsInLocalHostRange(IPAddress ipAddress)
        {
            var bytes = ipAddress.GetAddressBytes();
            // GetAddressBytes gives four bytes for IPv4 and sixteen for IPv6. The IPv6 loopback
            // ::1 starts with 0, so it is not counted.
            return bytes[0] == 127 && bytes[1] == 0 && bytes[2] == 0;
        }
    }
}
