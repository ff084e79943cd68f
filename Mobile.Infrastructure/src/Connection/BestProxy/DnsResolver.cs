/*
 * Resolves a host name to its IP addresses as strings through Dns.GetHostEntryAsync and logs the
 * result. Every exception is caught, logged as a warning and turned into an empty sequence, so
 * callers see no error and must treat an empty result as "not resolved".
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    [Export(typeof(IDnsResolver))]
    public sealed class DnsResolver : IDnsResolver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();

        public async Task<IEnumerable<string>> GetIPAddressListAsync(string hostName)
        {
            try
            {
                IPHostEntry? dnsEntry = await Dns.GetHostEntryAsync(hostName);

                // A null entry also yields an empty array, so the result is never null.
                String[] ips = dnsEntry?.AddressList.Select(a => a.ToString()).ToArray() ?? Array.Empty<string>();

                // The comma-joined string is only for the log line, for example "a,b" for two
                // addresses.
                String allIps = String.Join(",", ips);

                _logger.Info($"Dns for {hostName} resolved as: `{allIps}`");

                return ips;
            }
            catch (Exception ex)
            {
                _logger.Warn(ex);

                return Array.Empty<string>();
            }
        }
    }
}
