/*
 * Disposable GET client where each call takes an optional timeout and a cancellation token;
 * despite its name, timeoutInSeconds is a nullable TimeSpan, not a count of seconds.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Network
{
    public interface IHttpClient : IDisposable
    {
        Task<HttpResponseMessage> GetAsync(string url, TimeSpan? timeoutInSeconds, CancellationToken cancellationToken);
        /// <summary>
        /// With HttpCompletionOption.ResponseHeadersRead the task can finish once headers arrive,
        /// before the body is read.
        /// </summary>
        Task<HttpResponseMessage> GetAsync(string url, TimeSpan? timeoutInSeconds, HttpCompletionOption option, CancellationToken cancellationToken);
    }
}
