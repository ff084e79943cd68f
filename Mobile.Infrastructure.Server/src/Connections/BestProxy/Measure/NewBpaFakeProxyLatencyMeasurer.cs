/*
 * Test-tool measurer that builds a proxy's latency info from downloaded data instead of measuring
 * a connection to the proxy. It first downloads a map from host to URL from a configured test URL.
 * It then downloads that host's connection document from the mapped URL and translates it. A null
 * from either download, or a host missing from the map, yields null.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Connection.Http;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.BestProxy.Measure.ConnectionsInfo;
using Newtonsoft.Json.Linq;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Measure
{
    [Export(InstanceKind.Singleton, "TestTools", typeof(IFakeProxyLatencyMeasurer))]
    public sealed class NewBpaFakeProxyLatencyMeasurer : IFakeProxyLatencyMeasurer
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDownloadService _downloadService;
        private readonly IProxyConnectionsInfoTranslator _proxyConnectionsInfoTranslator;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NewBpaFakeProxyLatencyMeasurer));

        public NewBpaFakeProxyLatencyMeasurer(IProxyConnectionsInfoTranslator proxyConnectionsInfoTranslator,
            IBuildConfiguration buildConfiguration,
            IDownloadService downloadService)
        {
            _proxyConnectionsInfoTranslator = proxyConnectionsInfoTranslator;
            _buildConfiguration = buildConfiguration;
            _downloadService = downloadService;
        }

        public async Task<IAdvancedLatencyInfo?> GetLatencyInfo(string host)
        {
            // Only the first download is timed: a start at 0 ms and an end at 120 ms give 120 ms,
            // and the second download's time is not counted.
            var startTime = DateTime.UtcNow;
            // PublicCancellationToken.None means neither download can be cancelled from here.
            var response = await _downloadService.DownloadAsStringAsync(_buildConfiguration.NewBpaConnectionsTestUrl, PublicCancellationToken.None);

            if (response is null)
            {
                return null;
            }

            var endTime = DateTime.UtcNow;
            // JObject.Parse throws on text that is not a JSON object, and that exception is not
            // caught here.
            var proxies = JObject.Parse(response);
            if (proxies.TryGetValue(host, out var proxyUrl))
            {
                var url = proxyUrl.Value<string>();
                _logger.Info($"GET {url} for proxy {host}");
                var connections = await GetConnections(url);
                // If the connections download returns null, the whole result is null and the
                // measured time is discarded.
                return connections is null ?  null : new AdvancedLatencyInfo(endTime - startTime, connections);
            }

            return null;
        }

        private async Task<IProxyConnectionsCollection?> GetConnections(string url)
        {
            var response = await _downloadService.DownloadAsStringAsync(url, PublicCancellationToken.None);
            return response is null
                ? null
                : _proxyConnectionsInfoTranslator.Translate(response);
        }
    }
}
