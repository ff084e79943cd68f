/*
 * Creates proxy list downloaders that share the factory's download service and proxy configuration
 * parser. Each downloader fetches the document at the given URL as a string, using the caller's
 * timeout and cancellation token, and passes it to the parser. A null download gives a null
 * configuration and the parser is never called.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Connection.Http;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.BestProxy.Json;

namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    [Export(InstanceKind.SingleInstance, typeof(IProxyListDownloaderFactory))]
    public class ProxyListDownloaderFactory : IProxyListDownloaderFactory
    {
        private readonly IDownloadService _downloadService;
        private readonly IProxyCloudConfigurationParser _proxyCloudConfigurationParser;

        public ProxyListDownloaderFactory(IDownloadService downloadService, IProxyCloudConfigurationParser proxyCloudConfigurationParser)
        {
            _downloadService = downloadService;
            _proxyCloudConfigurationParser = proxyCloudConfigurationParser;
        }

        public IProxyListDownloader Create()
        {
            // Every call returns a new downloader, which holds nothing beyond the two shared
            // services.
            return new ProxyListDownloader(_downloadService, _proxyCloudConfigurationParser);
        }

        /// <summary>
        /// Downloads the proxy list document and parses it.
        /// </summary>
        private sealed class ProxyListDownloader : IProxyListDownloader
        {
            private readonly IDownloadService _downloadService;
            private readonly IProxyCloudConfigurationParser _parser;

            public ProxyListDownloader(IDownloadService downloadService, IProxyCloudConfigurationParser parser)
            {
                _downloadService = downloadService;
                _parser = parser;
            }

            public async Task<IProxyConfiguration> GetProxyListAsync(string url, TimeSpan timeout, IPublicCancellationToken cancellationToken)
            {
                // The cancellation token is passed before the timeout here, the reverse of this
                // method's own parameter order.
                var content = await _downloadService.DownloadAsStringAsync(url, cancellationToken, timeout);
                // A failed download (null) is no list.
                return content == null ? null : _parser.Parse(content);
            }
        }
    }
}
