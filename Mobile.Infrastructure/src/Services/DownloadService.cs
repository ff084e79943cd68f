/*
 * Base class for HTTP downloads returning a string or bytes, sharing one platform-specific HTTP
 * client created on first use. Derived classes implement GetBytes to decide how a successful
 * response becomes bytes. Every method except DownloadPublicSettings escapes the URI, requests
 * with ResponseHeadersRead and an optional timeout, and turns a non-success status or any
 * exception into a logged null. DownloadPublicSettings instead uses a fixed 24-second timeout and
 * lets exceptions reach the caller.
 */
using Core.Tools.Application.Instrumentation.Log;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Mobile.Connection.Http;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Network;

namespace Mobile.Infrastructure.Services
{
    public abstract class DownloadService : IDownloadService
    {
        private readonly IHttpClientFactory _httpClientFactory;

        private const Int32 TimeoutInSeconds = 24;

        /// <summary>
        /// This is called only with a response that has a success status, and the caller disposes
        /// that response after the bytes come back.
        /// </summary>
        protected abstract Task<Byte[]> GetBytes(HttpResponseMessage response);

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DownloadService));
        private IHttpClient _httpClient;

        protected DownloadService(IHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
        }

        /// <summary>
        /// Created by the factory on first access, then reused for every download made through this
        /// instance.
        /// </summary>
        protected IHttpClient HttpClient => _httpClient ?? (_httpClient = _httpClientFactory.CreatePlatformSpecificClient());

        /// <summary>
        /// Special function for downloading public settings using common HTTP client.
        /// HTTP request is canceling after 24 seconds if server doesn't respond.
        /// </summary>
        public async Task<String> DownloadPublicSettings(String uri, IPublicCancellationToken cancellationToken)
        {
            _logger.Info($"BrokerConfiguration. Will request public settings");

            // The request is sent before the try block, so a failed or cancelled request throws to
            // the caller; the finally only disposes a response that was actually received.
            var response = await HttpClient.GetAsync(uri, cancellationToken: cancellationToken.SystemThreadingToken, timeoutInSeconds: TimeoutInSeconds.Seconds());

            try
            {
                _logger.Info($"BrokerConfiguration. Public settings request is finished. Status: `{response.StatusCode}`");

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }

                // A non-success status yields null, not an exception.
                return null;
            }
            finally
            {
                response?.Dispose();
            }
        }

        public async Task<Byte[]> DownloadAsByteArrayAsync(String uri, IPublicCancellationToken cancellationToken)
        {
            try
            {
                _logger.Info("Start downloading data from {0}", uri);

                using (var response = await GetWithIgnoreCertificateValidationAsync(uri, cancellationToken, null))
                {
                    _logger.Info("Response status code:{0}, uri:{1}, is success:{2}", response.StatusCode, uri,
                        response.IsSuccessStatusCode);

                    if (response.IsSuccessStatusCode)
                    {
                        // The bytes are read while the response is still open. A non-success
                        // status falls through to the null return below.
                        return await GetBytes(response);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(uri, ex);
                return null;
            }
            return null;
        }

        public Task<String> DownloadAsStringAsync(String uri, IPublicCancellationToken cancellationToken, TimeSpan? timeout = null)
        {
            return DownloadDataAsync(uri, cancellationToken, content => content.ReadAsStringAsync(), timeout);
        }

        private async Task<T> DownloadDataAsync<T>(String uri, IPublicCancellationToken cancellationToken,
            Func<HttpContent, Task<T>> contentReader,
            TimeSpan? timeout)
            where T : class
        {
            T downloadData = null;

            try
            {
                using (var response = await GetWithIgnoreCertificateValidationAsync(uri, cancellationToken, timeout))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // The reader, such as ReadAsStringAsync, runs inside the using block, so
                        // the content is read before the response is disposed.
                        downloadData = await contentReader.Invoke(response.Content);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(uri, ex);
                return null;
            }
            return downloadData;
        }

        private static void LogException(String uri, Exception ex)
        {
            _logger.Info($"Cannot download from {uri}. Error: {ex}");
        }

        private async Task<HttpResponseMessage> GetWithIgnoreCertificateValidationAsync(string uri,
            IPublicCancellationToken cancellationToken, TimeSpan? timeout)
        {
            // EscapeUriString escapes characters that a URI cannot contain, so a space becomes
            // %20. Reserved characters such as / and ? are left as they are.
            var escapedUri = Uri.EscapeUriString(uri);
            return await HttpClient.GetAsync(escapedUri, timeout, HttpCompletionOption.ResponseHeadersRead,
                cancellationToken.SystemThreadingToken);
        }
    }
}
