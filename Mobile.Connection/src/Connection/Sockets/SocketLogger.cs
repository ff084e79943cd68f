/*
 * Logs the stages of one socket connection under a logger named after host and port, timing it
 * with a stopwatch that BeginConnect starts and ConnectionEstablished stops.
 */
using System;
using System.Diagnostics;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Connection.Sockets
{
    public class SocketLogger
    {
        private readonly ILogger _logger;
        private readonly Stopwatch _stopwatch;
        /// <summary>
        /// Null until Timeout is called, and Error reports it. For example, after Timeout(10) the
        /// message reads "10 sec elapsed"; otherwise it reads "false".
        /// </summary>
        private int? _timeoutSeconds;

        public SocketLogger(string host, int port)
        {
            _logger = LoggerFactory.GetClassLogger($"Socket to {host}:{port}");
            _stopwatch = new Stopwatch();
        }

        public void Timeout(int timeoutSeconds)
        {
            _timeoutSeconds = timeoutSeconds;
            _logger.Info($"Timeout {_timeoutSeconds} sec has expired");
        }

        public void ConnectionEstablished()
        {
            _stopwatch.Stop();
            _logger.Info($"Connection established in {_stopwatch.ElapsedMilliseconds} ms");
        }

        public void BeginConnect()
        {
            _logger.Info("Establishing socket connection");
            _stopwatch.Start();
        }

        public void Error(AggregateException resultException)
        {
            _logger.Warn(resultException,
                $"Socket error occured. Timeout elapsed: {(_timeoutSeconds.HasValue ? $"{_timeoutSeconds} sec elapsed" : "false")}. " +
                $"Total elapsed milliseconds until error: {_stopwatch.ElapsedMilliseconds} ms.");
            // After logging, the exception still goes to NetworkErrorHandler. If Error comes
            // before ConnectionEstablished, the stopwatch is still running and the logged
            // milliseconds run up to this call.
            NetworkErrorHandler.Handle(resultException, "Socket error occurred", _logger);
        }
    }
}
