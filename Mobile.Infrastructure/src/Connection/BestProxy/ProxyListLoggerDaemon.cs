/*
 * Logs the client ip and every known proxy with its latency and error count each time the
 * repository reports a new download. The handler is attached in the constructor and detached only
 * in Dispose.
 */
using System;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Server.Connections.BestProxy;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    /// <summary>
    /// Writes the client address and every known proxy with its latency to the log each time a
    /// new proxy list is downloaded.
    /// </summary>
    public sealed class ProxyListLoggerDaemon : IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProxyListLoggerDaemon));

        private readonly IProxyListRepository _proxyListRepository;

        public ProxyListLoggerDaemon(IProxyListRepository proxyListRepository)
        {
            _proxyListRepository = proxyListRepository;
            // Logging starts as soon as the object exists; until Dispose runs, the repository
            // keeps a reference to this handler.
            _proxyListRepository.NewProxyListDownloaded += LogProxyList;
        }

        private void LogProxyList()
        {
            var proxies = _proxyListRepository.GetAllProxiesForTroubleshooting();
            // A null UserToProxyLatency prints as "unknown" in place of a millisecond count.
            var lines = proxies.Select(proxy =>
                $"{proxy} ({proxy.IPAddress}): latency {proxy.UserToProxyLatency?.TotalMilliseconds.ToString() ?? "unknown"} ms, errors {proxy.ErrorsCount}");
            // A single log entry holds one line per proxy, so the whole list stays together in the
            // log.
            _logger.Info($"New proxy list, client ip {_proxyListRepository.ClientIp}, {proxies.Count} proxies:{System.Environment.NewLine}{string.Join(System.Environment.NewLine, lines)}");
        }

        public void Dispose()
        {
            _proxyListRepository.NewProxyListDownloaded -= LogProxyList;
        }
    }
}
