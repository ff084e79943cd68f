/*
 * Turns proxy info into a host name and a list of IP addresses to connect to. When UseIPAddress is
 * set, it resolves HostName through DNS and returns an empty host name with the resolved
 * addresses. Otherwise it returns the host name as given, plus the literal IPAddress when that is
 * not empty.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    [Export(typeof(IProxyHostNameResolver))]
    public sealed class ProxyHostNameResolver : IProxyHostNameResolver
    {
        private readonly IDnsResolver _dnsResolver;

        public ProxyHostNameResolver(IDnsResolver dnsResolver)
        {
            _dnsResolver = dnsResolver;
        }

        public async Task<(string hostName, IReadOnlyCollection<string> ipAddresses)> GetHostAndIpAddressesAsync(IProxyInfo proxyInfo)
        {
            var ipAddressList = new List<string>(1);

            if (proxyInfo.UseIPAddress)
            {
                if (proxyInfo.HostName.HasChars())
                {
                    var ips = await _dnsResolver.GetIPAddressListAsync(proxyInfo.HostName);
                    // Empty strings from the resolver are dropped, so a failed lookup gives an
                    // empty list.
                    ipAddressList.AddRange(ips.Where(ip => ip.HasChars()));
                }

                // In this branch the host name is always empty; an empty HostName skips DNS and
                // returns an empty list as well.
                return (string.Empty, ipAddressList);
            }

            if (proxyInfo.IPAddress.HasChars())
            {
                ipAddressList.Add(proxyInfo.IPAddress ?? string.Empty);
            }

            return (proxyInfo.HostName ?? string.Empty, ipAddressList);
        }
    }
}
