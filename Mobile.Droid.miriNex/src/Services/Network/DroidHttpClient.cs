/*
 * Wraps one HttpClient over an injected message handler and adds an optional per-call timeout to
 * GET requests; disposing the wrapper disposes the client.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Mobile.Infrastructure.Network;

namespace Mobile.Droid.miriNex.Services.Network;

public class DroidHttpClient : IHttpClient, IDisposable
{
    private readonly HttpClient _httpClient;

    public DroidHttpClient(HttpMessageHandler messageHandler)
    {
        _httpClient = new HttpClient(messageHandler);
    }

    public async Task<HttpResponseMessage> GetAsync(string url, TimeSpan? timeoutInSeconds, CancellationToken cancellationToken)
    {
        // The linked source cancels when either the caller's token fires or the timeout elapses;
        // with a null timeout, only the caller's token applies. It is disposed after the awaited
        // request, so the timer does not outlive the call.
        using var timeoutToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        if (timeoutInSeconds != null)
        {
            timeoutToken.CancelAfter((TimeSpan)timeoutInSeconds);
        }

        return await _httpClient.GetAsync(url, timeoutToken.Token);
    }

    public async Task<HttpResponseMessage> GetAsync(string url, TimeSpan? timeoutInSeconds, HttpCompletionOption option, CancellationToken cancellationToken)
    {
        using var timeoutToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        if (timeoutInSeconds != null)
        {
            timeoutToken.CancelAfter((TimeSpan)timeoutInSeconds);
        }

        return await _httpClient.GetAsync(url, option, timeoutToken.Token);
    }

    public void Dispose()
    {
        _httpClient.Dispose();
    }
}
