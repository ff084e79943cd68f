/*
 * Describes where to connect as a host name, an IP address and a port, built from proxy settings;
 * when the proxy says to use its IP address, the host name is left empty.
 */
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection
{
    public record ConnectionEndPoint(string Host, string IPAddressToConnect, int Port)
    {
        public static ConnectionEndPoint FromProxy(IProxyInfo info, int port)
        {
            return info.UseIPAddress
                ? new ConnectionEndPoint(string.Empty, info.IPAddress ?? string.Empty, port)
                : new ConnectionEndPoint(info.HostName ?? string.Empty, info.IPAddress ?? string.Empty, port);
        }
    }
}
