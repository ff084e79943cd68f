/*
 * Immutable snapshot of one proxy for troubleshooting output. It holds the proxy's names, its IP
 * address and its latency, already formatted as text.
 */
namespace Mobile.Infrastructure.Server.Connections.BestProxy.Troubleshooting
{
    public class ProxyInfoState
    {
        public ProxyInfoState(string friendlyName, string hostName, string serverIpAddress, string userToProxyLatency)
        {
            FriendlyName = friendlyName;
            HostName = hostName;
            ServerIpAddress = serverIpAddress;
            UserToProxyLatency = userToProxyLatency;
        }

        public string FriendlyName { get; }
        public string HostName { get; }
        public string ServerIpAddress { get; }
        public string UserToProxyLatency { get; }
    }
}
