/*
 * Wraps a socket built from an endpoint in an SslStream and runs a blocking TLS client handshake
 * that has a timeout. The constructor creates the socket, the network stream and the SslStream in
 * that order. AuthenticateAsClient has to succeed before ReadAsync and WriteAsync can pass
 * decrypted data through the SslStream. One cancellation source, shared across the instance, lets
 * a timed-out handshake be aborted, and Dispose cancels it and then releases the socket and all
 * the streams.
 */
using System;
using System.Diagnostics;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Connection.Connection.Factories;
using Mobile.Connection.Extensions;

namespace Mobile.Connection.Connection.Sockets
{
    public sealed class MobileSslStream : ISslStream
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MobileSslStream");
        private readonly int _authenticateTimeoutInMilliSeconds;
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly ConnectionEndPoint _connectionEndPoint;
        private readonly INetworkStream _networkStream;
        private readonly ISocket _socket;
        private readonly SslStream _sslStream;
        /// <summary>
        /// Times one handshake, from Restart until success or until the fault continuation stops
        /// it.
        /// </summary>
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public MobileSslStream(ConnectionEndPoint connectionEndPoint, ISocketFactory socketFactory, int authenticateTimeoutInSeconds, int readTimeout, int writeTimeout)
        {
            _connectionEndPoint = connectionEndPoint;
            _socket = socketFactory.CreateSocket(connectionEndPoint);
            _networkStream = _socket.ToNetworkStream(readTimeout, writeTimeout);
            // The true argument leaves the inner stream open when the SslStream is disposed, which
            // is why Dispose also disposes the network stream itself.
            _sslStream = new SslStream(_networkStream.GetStream(), true, ValidateServerCertificate) { ReadTimeout = readTimeout, WriteTimeout = writeTimeout };
            // Converts seconds to milliseconds, for example 15 becomes 15000, because Task.Wait
            // takes milliseconds.
            _authenticateTimeoutInMilliSeconds = authenticateTimeoutInSeconds * 1000;
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        public Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            return _sslStream.ReadAsync(buffer, offset, count, cancellationToken);
        }

        public Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            return _sslStream.WriteAsync(buffer, offset, count, cancellationToken);
        }

        public void AuthenticateAsClient()
        {
            _stopwatch.Restart();

            var authenticateOptions = new SslClientAuthenticationOptions
            {
                TargetHost = _connectionEndPoint.GetHostOrIp(),
                EnabledSslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12
            };

            // Takes the instance-wide token instead of a caller token, so only a timeout below or
            // Dispose can cancel the handshake.
            var authenticateTask = _sslStream.AuthenticateAsClientAsync(authenticateOptions, _cancellationToken);

            // Returns false if the handshake has not finished within the timeout. If the handshake
            // faults inside that time, Wait throws instead, so the code below runs only after
            // success or a timeout.
            var isAuthenticated = authenticateTask.Wait(_authenticateTimeoutInMilliSeconds);

            // Only a fault that comes after the timeout reaches this continuation.
            // Disposal-related errors go to the object-disposed handler, and any other error is
            // logged with the elapsed time.
            authenticateTask.HandleException().ContinueWith(result =>
            {
                var exception = result.Exception;
                _stopwatch.Stop();
                if (!NetworkErrorHandler.TryHandleObjectDisposedException(exception, "AuthenticateAsClient error occurred", _logger))
                {
                    _logger.Warn(exception, $"AuthenticateAsClient error occured. Timeout elapsed: {(isAuthenticated ? "false" : $"{_authenticateTimeoutInMilliSeconds} sec elapsed")}. " +
                                            $"Total elapsed milliseconds until error: {_stopwatch.ElapsedMilliseconds} ms.");
                    NetworkErrorHandler.Handle(exception, "AuthenticateAsClient error occurred", _logger);
                }
            }, TaskContinuationOptions.OnlyOnFaulted);

            if (!isAuthenticated)
            {
                // Cancels the handshake that is still pending, so it does not go on after the
                // caller has been told it timed out.
                _cancellationTokenSource.Cancel();
                throw new TimeoutException($"AuthenticateAsClient failed. Timeout {_authenticateTimeoutInMilliSeconds} sec has expired");
            }
            _stopwatch.Stop();
        }

        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts the certificate only when there are no policy errors. Any name, chain or
            // availability error rejects it, which makes the handshake fail.
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            _logger.Info($"SSL errors: {sslPolicyErrors}. See https://msdn.microsoft.com/en-us/library/ms145055(v=vs.110).aspx for details");
            return false;
        }

        public void Dispose()
        {
            // Cancels first, so a pending handshake is aborted before the objects under it are
            // disposed.
            _cancellationTokenSource.CancelAndDispose();
            _socket.Dispose();
            _networkStream.Dispose();
            _sslStream.Dispose();
        }
    }
}
