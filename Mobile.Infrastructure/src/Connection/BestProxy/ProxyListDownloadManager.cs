/*
 * Downloads the proxy list from the IBpaUrlProvider url with a downloader created for each
 * attempt, retrying once after a delay. It then measures every proxy in parallel through the job
 * execution strategy and the latency service. From the results it builds a ProxyConfiguration:
 * answering proxies first, sorted by latency, followed by the ones that did not answer.
 * UpdateConnectionStatusesAsync can also be called on its own with a list the caller already
 * holds. Every path that yields nothing usable returns null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.Infrastructure.Server.Connections.BestProxy.Filter;
using Mobile.Infrastructure.Server.Connections.BestProxy.Measure;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    /// <summary>
    /// Downloads the proxy list from the BPA url and measures every proxy in it. A list in which no
    /// proxy answers counts as not obtained (null).
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IProxyListDownloadManager))]
    public class ProxyListDownloadManager : IProxyListDownloadManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProxyListDownloadManager));
        private readonly IBpaUrlProvider _bpaUrlProvider;
        private readonly IJobExecutionStrategy _jobExecutionStrategy;
        private readonly IServerProxyAdvancedLatencyMeasurementThreadSafeService _latencyMeasurementService;
        private readonly IProxiesEnvironmentCheckService _proxiesEnvironmentCheckService;
        private readonly IProxyListDownloaderFactory _proxyListDownloaderFactory;

        public ProxyListDownloadManager(IProxyListDownloaderFactory proxyListDownloaderFactory,
            IBpaUrlProvider bpaUrlProvider,
            IServerProxyAdvancedLatencyMeasurementThreadSafeService latencyMeasurementService,
            IJobExecutionStrategy jobExecutionStrategy,
            IProxiesEnvironmentCheckService proxiesEnvironmentCheckService)
        {
            _proxyListDownloaderFactory = proxyListDownloaderFactory;
            _bpaUrlProvider = bpaUrlProvider;
            _latencyMeasurementService = latencyMeasurementService;
            _jobExecutionStrategy = jobExecutionStrategy;
            _proxiesEnvironmentCheckService = proxiesEnvironmentCheckService;
        }

        /// <summary>
        /// Measured proxies get their connections (and, when asked, the new latency); those that
        /// answered come first, fastest first. Null when none answered, or when live and demo
        /// proxies are required and the answering ones do not cover both.
        /// </summary>
        public async Task<IProxyConfiguration> UpdateConnectionStatusesAsync(IProxyInfo[] proxyList, string clientIp,
            bool updateLatencyAfterMeasure, IPublicCancellationToken cancellationToken, bool needToCheckLiveAndDemo)
        {
            // A null or empty list returns before any measurement is started.
            if (proxyList == null || proxyList.Length == 0)
            {
                return null;
            }

            // Each result pairs a proxy (Parameter) with its measurement (Result), which is null
            // when the proxy did not answer within the first-measure timeout.
            var results = await _jobExecutionStrategy.ExecuteAllParallelAsync(proxyList,
                proxy => _latencyMeasurementService.MeasureSingleProxyAsync(proxy, Constants.FirstLatencyMeasureTimeout),
                cancellationToken);

            // Example: latencies of 80 ms, 30 ms and one null give the 30 ms proxy, then the 80 ms
            // proxy; the null one is appended later.
            var measured = results.Where(r => r.Result != null)
                .OrderBy(r => r.Result.Latency)
                .Select(r => UpdateProxy(r.Parameter, r.Result, updateLatencyAfterMeasure))
                .ToArray();

            if (measured.Length == 0)
            {
                _logger.Warn($"No proxy of {proxyList.Length} answered");
                return null;
            }

            // The live and demo check looks only at the proxies that answered.
            if (needToCheckLiveAndDemo && !_proxiesEnvironmentCheckService.MatchesNumberOfDemoAndLive(measured))
            {
                _logger.Warn("Answering proxies do not cover live and demo environments");
                return null;
            }

            // Proxies that did not answer keep their original objects and the order in which
            // results lists them, after all the measured ones.
            var notMeasured = results.Where(r => r.Result == null).Select(r => r.Parameter);
            // The configuration is stamped in UTC, and a null client ip falls back to
            // Constants.DefaultClientIp.
            return new ProxyConfiguration(DateTime.UtcNow, clientIp ?? Constants.DefaultClientIp,
                measured.Concat(notMeasured).ToArray());
        }

        /// <summary>
        /// One retry after a delay when the download fails; null when both tries fail.
        /// </summary>
        public async Task<IProxyConfiguration> TryGetMeasuredProxyListAsync(IPublicCancellationToken cancellationToken)
        {
            var downloaded = await TryDownloadAsync(cancellationToken);
            // No retry once the token is cancelled.
            if (downloaded == null && !cancellationToken.IsCanceled)
            {
                // Task.Delay observes the token, so a cancellation during the wait throws out of
                // this method instead of leading to the second attempt.
                await Task.Delay(Constants.DownloadPlistRetryDelay, cancellationToken.SystemThreadingToken);
                downloaded = await TryDownloadAsync(cancellationToken);
            }

            if (downloaded == null)
            {
                return null;
            }

            // A downloaded list always has its latencies replaced and the live and demo check
            // applied.
            return await UpdateConnectionStatusesAsync(downloaded.ProxyInfos, downloaded.ClientIp, true, cancellationToken, true);
        }

        private async Task<IProxyConfiguration> TryDownloadAsync(IPublicCancellationToken cancellationToken)
        {
            try
            {
                return await _proxyListDownloaderFactory.Create()
                    .GetProxyListAsync(_bpaUrlProvider.ProxyListUrl, Constants.DownloadPlistTimeout, cancellationToken);
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                _logger.Warn($"Proxy list download failed: {ex.Message}");
                return null;
            }
        }

        private static IProxyInfo UpdateProxy(IProxyInfo proxy, IAdvancedLatencyInfo latencyInfo, bool updateLatency)
        {
            // When updateLatency is true, the measured latency goes into a new ProxyInfo;
            // otherwise the caller's object is returned as it is.
            var result = updateLatency
                ? new ProxyInfo(proxy.IPAddress, latencyInfo.Latency, proxy.FriendlyName, proxy.HostName, proxy.UseIPAddress, proxy.ProxyEnvironments)
                : proxy;
            // Runs on both branches, so when updateLatency is false the caller's proxy instance is
            // changed in place.
            result.ConnectionsCollection = latencyInfo.ConnectionsCollection;
            // Carries the error count over to the new instance; on the original object it
            // reassigns the same value.
            result.ErrorsCount = proxy.ErrorsCount;
            return result;
        }
    }
}
