using System;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Network {
	[Export(typeof(IHttpClientWrapper))]
	public class HttpClientWrapper : IHttpClientWrapper {
		
		private readonly HttpClient _httpClient;
		
		public HttpClientWrapper(IHttpClientFactory httpClientFactory) {
			_httpClient = httpClientFactory.Create();
		}

		/// <summary>
		/// Applies to every later request on this client; the value is a full TimeSpan.
		/// </summary>
		public void SetTimeout(TimeSpan seconds) {
			_httpClient.Timeout = seconds;
		}
		
		/// <summary>
		/// Plain GET; non-success status codes come back as responses, not exceptions.
		/// </summary>
		public Task<HttpResponseMessage> SendAsync(string url) {
			return _httpClient.GetAsync(url);
		}
	}
}
