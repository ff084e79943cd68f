/*
 * Subscribes in the constructor to the CId provider's LoginError event and filters each error by
 * its description before passing it to the error reporter. The subscription is the only link
 * between the two services, so skipping Dispose keeps this logger alive and reporting.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Domain.Connection.Logging
{
    /// <summary>
    /// Single instance that reports login errors caused by the server's SSL certificate, from its
    /// creation until Dispose.
    /// </summary>
    public class SslCertificateErrorLogger : IDisposable
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IErrorReporter _errorReporter;

        public SslCertificateErrorLogger(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IErrorReporter errorReporter)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _errorReporter = errorReporter;
            _cIdMainConnectionStatusProvider.LoginError += OnLoginError;
        }

        public void Dispose()
        {
            // Detaches the handler; without this, the status provider keeps referencing the logger
            // and keeps calling it.
            _cIdMainConnectionStatusProvider.LoginError -= OnLoginError;
        }

        private void OnLoginError(Error error)
        {
            // Case-insensitive substring test. A null error or description is skipped, so
            // "Certificate expired" is reported and "Timeout" is not.
            if (error?.Description != null && error.Description.IndexOf("certificate", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                _errorReporter.Error("SSL certificate error: " + error);
            }
        }
    }
}
