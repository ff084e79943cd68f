/*
 * Wraps one HttpClient from the injected factory to issue GET requests, optionally bounded by a
 * timeout set beforehand through SetTimeout.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Network {
	[Export(typeof(IHttpClientWrapper))]
	public class HttpClientWrapper : IHttpClientWrapper {
		
		private readonly HttpClient _httpClient;
		
		private TimeSpan? _timeout;
		
		public HttpClientWrapper(IHttpClientFactory httpClientFactory) {
			_httpClient = httpClientFactory.Create();
		}

		public void SetTimeout(TimeSpan seconds) {
			_timeout = seconds;
		}
		
		public async Task<HttpResponseMessage> SendAsync(string url) {
			if (_timeout == null) {
				return await _httpClient.GetAsync(url);
			}
			// The token cancels the request once the stored span elapses, which makes GetAsync
			// throw. The source is disposed after the awaited call finishes.
			using (var cts = new CancellationTokenSource(_timeout.Value)) {
				return await _httpClient.GetAsync(url, cts.Token);
			}
		}
	}
}
