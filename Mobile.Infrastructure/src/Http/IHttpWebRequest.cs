/*
 * Wraps a request: a settable cookie container, a read-only certificate, a switch to GZip
 * compression, and a synchronous GetResponse.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Mobile.Infrastructure.Http
{
	public interface IHttpWebRequest
	{
		CookieContainer CookieContainer { get; set; }

		X509Certificate Certificate { get; }

		void SetGZipCompressionMode();

		WebResponse GetResponse();
	}
}
