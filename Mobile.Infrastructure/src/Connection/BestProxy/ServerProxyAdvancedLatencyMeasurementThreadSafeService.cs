/*
 * Measures latency to one proxy by fetching an info URL from it over HTTP, or over HTTPS on iOS,
 * and timing the request. The public method resolves the proxy to a host name or IP addresses. It
 * uses the host name alone when one is present, otherwise it tries each IP in turn and records the
 * first that answers on the proxy. When the build configuration sets a connections test URL, the
 * fake measurer replaces real requests. Request failures and timeouts are logged and returned as
 * null.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Time;
using Mobile.Connection.Handlers.Outbound;
using Mobile.Connection.Http;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.BestProxy.Measure;
using Mobile.Infrastructure.Server.Connections.BestProxy.Measure.ConnectionsInfo;
using Mobile.ViewModels.Services;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    [Export(InstanceKind.SingleInstance, typeof(IServerProxyAdvancedLatencyMeasurementThreadSafeService))]
    public sealed class ServerProxyAdvancedLatencyMeasurementThreadSafeService : IServerProxyAdvancedLatencyMeasurementThreadSafeService
    {
        public const int HttpsPort = 9443;
        public const int HttpPort = 9444;
        public const string Https = "https";
        public const string Http = "http";
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDownloadService _downloadService;
        private readonly IFakeProxyLatencyMeasurer _fakeProxyLatencyMeasurer;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IProxyConnectionsInfoTranslator _proxyConnectionsInfoTranslator;
        private readonly IProxyHostNameResolver _proxyHostNameResolver;
        private readonly IAdvancedLatencyInfoHttpRequestGenerator _requestGenerator;
        private readonly IStopwatchFactory _stopwatchFactory;

        public ServerProxyAdvancedLatencyMeasurementThreadSafeService(
            IFakeProxyLatencyMeasurer fakeProxyLatencyMeasurer,
            IBuildConfiguration buildConfiguration,
            IProxyConnectionsInfoTranslator proxyConnectionsInfoTranslator,
            IStopwatchFactory stopwatchFactory,
            IDownloadService downloadService,
            IPrivateCancellationTokenFactory cancellationTokenFactory,
            IAdvancedLatencyInfoHttpRequestGenerator requestGenerator,
            IPlatformKindProvider platformKindProvider,
            IProxyHostNameResolver proxyHostNameResolver)
        {
            _fakeProxyLatencyMeasurer = fakeProxyLatencyMeasurer;
            _buildConfiguration = buildConfiguration;
            _proxyConnectionsInfoTranslator = proxyConnectionsInfoTranslator;
            _stopwatchFactory = stopwatchFactory;
            _downloadService = downloadService;
            _requestGenerator = requestGenerator;
            _platformKindProvider = platformKindProvider;
            _proxyHostNameResolver = proxyHostNameResolver;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ServerProxyAdvancedLatencyMeasurementThreadSafeService));

        /// <summary>
        /// Example: with an empty host and IPs "a" then "b", where "a" yields null, "b" is measured
        /// and proxyInfo.IPAddress becomes "b". When a host name is present, the IPs are ignored
        /// and IPAddress is left unchanged.
        /// </summary>
        public async Task<IAdvancedLatencyInfo> MeasureSingleProxyAsync(IProxyInfo proxyInfo, TimeSpan timeout)
        {
            (string host, System.Collections.Generic.IReadOnlyCollection<string> ipAddresses) = await _proxyHostNameResolver.GetHostAndIpAddressesAsync(proxyInfo);

            if (!host.HasChars() && !ipAddresses.Any())
            {
                _logger.Warn($"Could not resolve IP address for proxy {proxyInfo.HostName ?? proxyInfo.FriendlyName}");
                return null;
            }

            if (host.HasChars())
            {
                return await MeasureSingleProxyAsync(host, timeout);
            }

            foreach (string ipAddress in ipAddresses)
            {
                IAdvancedLatencyInfo advancedLatencyMetrics = await MeasureSingleProxyAsync(ipAddress, timeout);

                if (advancedLatencyMetrics is null)
                {
                    continue;
                }

                proxyInfo.IPAddress = ipAddress;
                return advancedLatencyMetrics;
            }

            return null;
        }

        /// <summary>
        /// The fake path sits outside the try, so exceptions from the fake measurer reach the
        /// caller.
        /// </summary>
        private async Task<IAdvancedLatencyInfo> MeasureSingleProxyAsync(string host, TimeSpan timeout)
        {
            if (_buildConfiguration.NewBpaConnectionsTestUrl.HasChars())
            {
                return await _fakeProxyLatencyMeasurer.GetLatencyInfo(host);
            }

            try
            {
                return await MeasureLatencyAsync(GetUrl(host), timeout);
            }
            catch (Exception ex)
            {
                _logger.Warn(ex, $"Exception happened during latency measurement to ({host}).");
                return null;
            }
        }

        /// <summary>
        /// Example: on iOS this gives scheme "https" with port 9443; on every other platform it
        /// gives "http" with port 9444.
        /// </summary>
        private string GetUrl(string host)
        {
            var scheme = Http;
            int port = HttpPort;

            if (_platformKindProvider.IsIos)
            {
                scheme = Https;
                port = HttpsPort;
            }
            return _requestGenerator.GenerateUrl(scheme, @host, port);
        }

        /// <summary>
        /// The download gets no cancellation token, so after a timeout it keeps running; the
        /// TimeoutException goes to the caller's catch and becomes null. The stopwatch is stopped
        /// only when the download finishes first, so Elapsed covers the whole download.
        /// </summary>
        private async Task<IAdvancedLatencyInfo> MeasureLatencyAsync(string url, TimeSpan timeout)
        {
            IStopwatch connectionStopwatch = _stopwatchFactory.Create();
            connectionStopwatch.Start();

            Task<string> downloadTask = _downloadService.DownloadAsStringAsync(url, PublicCancellationToken.None);

            Task timeoutTask = Task.Delay(timeout);

            if (await Task.WhenAny(downloadTask, timeoutTask) == timeoutTask)
            {
                throw new TimeoutException($"Failed to connect to {url}, timeout exceeded: {timeout}");
            }

            connectionStopwatch.Stop();

            // The download task has already finished here, so Result does not block; a faulted
            // download throws from Result into the caller's catch.
            var response = downloadTask.Result;
            // An empty response counts as no measurement, so the IP loop moves on to the next
            // address.
            if (!response.HasChars())
            {
                return null;
            }

            IProxyConnectionsCollection proxyConnectionsCollection = _proxyConnectionsInfoTranslator.Translate(response);
            return new AdvancedLatencyInfo(connectionStopwatch.Elapsed, proxyConnectionsCollection);
        }
    }
}
