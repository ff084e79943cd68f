/*
 * Downloads a URI's content asynchronously, as a string or as a byte array, and every call takes
 * an IPublicCancellationToken.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Connection.Http
{
    public interface IDownloadService
    {
        Task<string> DownloadPublicSettings(string uri, IPublicCancellationToken cancellationToken);

        Task<byte[]> DownloadAsByteArrayAsync(string uri, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Only this method accepts a timeout, and it defaults to null.
        /// </summary>
        Task<string> DownloadAsStringAsync(string uri, IPublicCancellationToken cancellationToken, TimeSpan? timeout = null);
    }
}
