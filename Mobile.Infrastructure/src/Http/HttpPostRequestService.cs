/*
 * Sends POST requests synchronously and returns the response body as text. One Upload builds a
 * multipart/form-data body in memory from upload parameters separated by the shared boundary
 * bytes. The other Upload posts an arbitrary stream with a given content type. Both set the
 * content length, use the proxy from the injected provider and default credentials, and read the
 * whole response in GetResponse.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection;
using Mobile.Infrastructure.Api.UploadingParameters;

#pragma warning disable XS0001 // Find usages of mentioned APIs

namespace Mobile.Infrastructure.Http
{
    public class HttpPostRequestService : IHttpPostRequestService
    {
        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(HttpPostRequestService));

        private readonly IHttpRequestParameters _httpRequestParameters;
        private readonly IHttpProxyProvider _proxyProvider;

        public HttpPostRequestService(IHttpRequestParameters httpRequestParameters,
            IHttpProxyProvider proxyProvider)
        {
            _httpRequestParameters = httpRequestParameters;
            _proxyProvider = proxyProvider;
        }

        public string Upload(IUploadParameters uploadParameters)
        {
            // The body is buffered first because ContentLength must be set before the request
            // stream is opened.
            var memoryStream = new MemoryStream();

            _logger.Info("Writing parameters");

            WriteParameters(memoryStream, uploadParameters.Parameters);

            var httpWebRequest = CreateUploadHttpRequest(uploadParameters.Url);

            httpWebRequest.ContentLength = memoryStream.Length;

            var requestStream = httpWebRequest.GetRequestStream();

            _logger.Info("Sending request");

            memoryStream.WriteTo(requestStream);
            memoryStream.Position = 0;
            // Closing the request stream completes the body; the response is then read
            // synchronously.
            requestStream.Close();
            memoryStream.Close();

            var result = GetResponse(httpWebRequest);

            _logger.Info(result);

            return result;
        }

        public string Upload(string url, string contentType, Stream content)
        {
            // Rewinds the content so that the whole stream is sent even if it was just written.
            // The stream must be seekable because Position and Length are used.
            content.Position = 0;

            var httpWebRequest = CreateJsonHttpRequest(url, contentType);
            httpWebRequest.ContentLength = content.Length;

            var requestStream = httpWebRequest.GetRequestStream();
            content.CopyTo(requestStream);
            requestStream.Close();

            return GetResponse(httpWebRequest);
        }

        private HttpWebRequest CreateJsonHttpRequest(string uri, string contentType)
        {
            var proxy = _proxyProvider.Create();

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.Proxy = (IWebProxy)proxy.WebProxy;

            httpWebRequest.ContentType = contentType;
            httpWebRequest.Method = "POST";
            // Keep-alive is off for this path, while the multipart path turns it on.
            httpWebRequest.KeepAlive = false;

            httpWebRequest.Credentials = CredentialCache.DefaultCredentials;

            return httpWebRequest;
        }

        /// <summary>
        /// Layout is a boundary, then each parameter followed by a boundary. With parameters A and
        /// B, the stream is boundary, A, boundary, B, boundary. Each boundary chunk is CRLF, two
        /// dashes, the boundary text, then CRLF.
        /// </summary>
        private void WriteParameters(Stream stream, IEnumerable<IUploadParameter> parameters)
        {
            stream.Write(_httpRequestParameters.BoundaryBytes, 0, _httpRequestParameters.BoundaryBytes.Length);

            foreach (var parameter in parameters)
            {
                parameter.Write(stream);
                stream.Write(_httpRequestParameters.BoundaryBytes, 0, _httpRequestParameters.BoundaryBytes.Length);
            }
        }

        private HttpWebRequest CreateUploadHttpRequest(System.Uri uri)
        {
            var proxy = _proxyProvider.Create();
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.Proxy = (IWebProxy)proxy.WebProxy;

            // The header names the boundary without the leading dashes. The body lines from
            // BoundaryBytes prefix it with two dashes, as multipart requires.
            httpWebRequest.ContentType = "multipart/form-data; boundary=" + _httpRequestParameters.Boundary;
            httpWebRequest.Method = "POST";
            httpWebRequest.KeepAlive = true;

            httpWebRequest.Credentials = CredentialCache.DefaultCredentials;

            return httpWebRequest;
        }

        /// <summary>
        /// Reads the whole body with a StreamReader. For HttpWebRequest, an error status surfaces
        /// as an exception thrown by GetResponse, not as a returned string.
        /// </summary>
        private static string GetResponse(WebRequest httpRequest)
        {
            var httpResponce = httpRequest.GetResponse();

            var result = new StreamReader(httpResponce.GetResponseStream()).ReadToEnd();

            httpResponce.Close();

            return result;
        }
    }
}

#pragma warning restore XS0001 // Find usages of mentioned APIs
