/*
 * Runs an HTTP GET on a task scheduler chosen by the caller and returns the response body as a
 * string through a task. Execute schedules the work. ExecuteRequest gets a request from the
 * injected factory, reads the whole response and sets the result. Any failure is logged and set as
 * the task's exception. When the exception chain mentions CERTIFICATE_VERIFY_FAILED, the server
 * certificate is logged in PEM form to help diagnose TLS failures.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Connection.Http;

#pragma warning disable XS0001 // Find usages of mentioned APIs

namespace Mobile.Infrastructure.Http
{
    /// <summary>
    /// Transient, so each resolution gets a new instance; only the logger is shared.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IHttpGetRequestService))]
    public class HttpGetRequestService : IHttpGetRequestService
    {
        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(HttpGetRequestService));

        private readonly IHttpWebRequestFactory _httpWebRequestFactory;

        public HttpGetRequestService(IHttpWebRequestFactory httpWebRequestFactory)
        {
            _httpWebRequestFactory = httpWebRequestFactory;
        }

        public Task<string> Execute(string url, TaskScheduler taskScheduler,
            IPublicCancellationToken publicCancellationToken)
        {
            _logger.Info("Executing HTTP GET request: {0}.", url);

            // The returned task comes from this completion source, not from the started work, so
            // the result, errors and cancellation must all be copied onto it.
            var taskCompletionSource = new TaskCompletionSource<string>(publicCancellationToken.SystemThreadingToken);
            var taskFactory = new TaskFactory(taskScheduler);

            // If the token is cancelled before the work starts, the started task ends cancelled
            // and the continuation marks the returned task cancelled. In every other case the
            // continuation does not run, and cancellation during the request itself is not
            // observed.
            taskFactory.StartNew(() =>
            {
                try
                {
                    ExecuteRequest(url, taskCompletionSource);
                }
                catch (Exception exception)
                {
                    var warningMessage = "Cannot perform HTTP GET request: " + url;

                    _logger.Warn(exception, warningMessage);
                    taskCompletionSource.SetException(exception);
                }
            }, publicCancellationToken.SystemThreadingToken).ContinueWith(
                task => taskCompletionSource.TrySetCanceled(), TaskContinuationOptions.OnlyOnCanceled);

            return taskCompletionSource.Task;
        }

        private void ExecuteRequest(string url, TaskCompletionSource<string> taskCompletionSource)
        {
            // The factory decides the method, the credentials and any decompression for the
            // request.
            IHttpWebRequest webRequest = _httpWebRequestFactory.GetRequest(url);

            try
            {
                var webResponst = webRequest.GetResponse();
                var result = new StreamReader(webResponst.GetResponseStream()).ReadToEnd();
                taskCompletionSource.SetResult(result);
                _logger.Info("Request completed. " + url);
            }
            catch (Exception e)
            {
                _logger.Warn("Exception while executing request: " + url);

                // The certificate is logged only for certificate-verification failures where a
                // server certificate is known. The original exception is then rethrown so that
                // Execute faults the task.
                if (IsCertificateVerifyFailedException(e) && webRequest.Certificate != null)
                {
                    _logger.Info("Certificate:\n" + ExportToPem(webRequest.Certificate));
                }

                throw;
            }
        }

        /// <summary>
        /// Walks the InnerException chain recursively and returns true if the message at any level
        /// contains the marker text.
        /// </summary>
        private static bool IsCertificateVerifyFailedException(Exception exception)
        {
            if (exception.Message.Contains("CERTIFICATE_VERIFY_FAILED"))
            {
                return true;
            }

            return exception.InnerException != null && IsCertificateVerifyFailedException(exception.InnerException);
        }

        /// <summary>
        /// Produces a PEM block: the certificate exported as DER, base64-encoded with line breaks,
        /// placed between the BEGIN and END lines. If the export fails, the warning is logged and
        /// whatever has been built so far is returned, which may be only the BEGIN line.
        /// </summary>
        private static string ExportToPem(X509Certificate certificate)
        {
            var builder = new StringBuilder();

            try
            {
                builder.AppendLine("-----BEGIN CERTIFICATE-----");
                builder.AppendLine(
                    Convert.ToBase64String(certificate.Export(X509ContentType.Cert),
                        Base64FormattingOptions.InsertLineBreaks));
                builder.AppendLine("-----END CERTIFICATE-----");
            }
            catch (Exception e)
            {
                _logger.Warn(e, "Failed to export certificate to PEM");
            }

            return builder.ToString();
        }
    }
}

#pragma warning restore XS0001 // Find usages of mentioned APIs
