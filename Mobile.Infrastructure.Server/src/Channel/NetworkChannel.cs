/*
 * Carries a pipeline's outbound messages to a TLS stream and sends the stream's events back
 * inbound. HandleOutboundStream dispatches each message. Connect runs on the thread pool. Read and
 * Write are async void and return to the caller at their first await. Close runs inline. All of
 * them share _stream, and each copies it to a local once, so a Close that nulls the field leaves
 * an operation already under way on the stream it started with. One cancellation source, cancelled
 * only by Close and never reset, stops pending reads, writes and lock waits and keeps their
 * failures from being reported; a connect after Close disposes its new stream.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Factories;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Connection.Services;
using Mobile.Connection.Connection.Sockets;

namespace Mobile.Infrastructure.Server.Channel
{
    /// <summary>
    /// The socket end of a pipeline. Connect opens the TLS stream off the calling thread and
    /// reports Connected, or the failure; each StartRead reads one portion of bytes and passes
    /// it inbound; sends are written one at a time; Disconnect closes the stream and is reported
    /// as Disconnected, as is a stream the server closed.
    /// </summary>
    public sealed class NetworkChannel : INetworkChannel
    {
        private const int ReadBufferSize = 65535;

        private readonly IPipeline _pipeline;
        private readonly ISslConnectionFactory _sslConnectionFactory;
        private readonly IBufferPoolService _bufferPoolService;
        private readonly ILogger _logger;
        /// <summary>
        /// A single permit makes writes run one after another, so the bytes of two messages never
        /// interleave on the stream.
        /// </summary>
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private ISslStream _stream;

        public NetworkChannel(IPipeline pipeline, ISslConnectionFactory sslConnectionFactory, IBufferPoolService bufferPoolService, ILogger logger)
        {
            _pipeline = pipeline;
            _sslConnectionFactory = sslConnectionFactory;
            _bufferPoolService = bufferPoolService;
            _logger = logger;
        }

        public void HandleOutboundStream(IOutboundPipelineMessage message)
        {
            // Messages of any other type are ignored.
            switch (message)
            {
                case ConnectToEndPointMessage connectMessage:
                    // The factory's Connect blocks, so it runs off the calling thread.
                    Task.Run(() => Connect(connectMessage.RemoteEndPoint));
                    break;
                case StartReadMessage _:
                    Read();
                    break;
                case SendBytesMessage sendBytesMessage:
                    Write(sendBytesMessage);
                    break;
                case ReceivedBytesHandledMessage handledMessage:
                    handledMessage.Dispose();
                    break;
                case DisconnectMessage _:
                    Close();
                    break;
            }
        }

        private void Connect(ConnectionEndPoint remoteEndPoint)
        {
            try
            {
                var stream = _sslConnectionFactory.Connect(remoteEndPoint);
                // Close may have run while connecting. The new stream is then disposed and no
                // Connected is sent.
                if (_cancellationTokenSource.IsCancellationRequested)
                {
                    stream.Dispose();
                    return;
                }

                _stream = stream;
                _pipeline.SendInboundStream(new ConnectedMessage(remoteEndPoint));
            }
            catch (Exception exception)
            {
                _logger.Info($"Connection to {remoteEndPoint.Host}:{remoteEndPoint.Port} failed: {exception.Message}");
                // After Close, a failure is only logged.
                if (!_cancellationTokenSource.IsCancellationRequested)
                    _pipeline.SendInboundStream(new PipelineFailureMessage(exception));
            }
        }

        private async void Read()
        {
            var stream = _stream;
            // Before a connect or after Close there is no stream, so a read request does nothing
            // and reports nothing.
            if (stream == null)
                return;

            var readBuffer = _bufferPoolService.Rent(ReadBufferSize);
            try
            {
                var count = await stream.ReadAsync(readBuffer.Bytes, 0, readBuffer.Length, _cancellationTokenSource.Token).ConfigureAwait(false);
                // Zero bytes means the server closed the stream. This is reported as stopped
                // receiving, then disconnected.
                if (count == 0)
                {
                    _pipeline.SendInboundStream(new StoppedReceivingBytesMessage());
                    _pipeline.SendInboundStream(new DisconnectedMessage());
                    return;
                }

                // The bytes are copied into a buffer rented for exactly count bytes, so the large
                // read buffer can be disposed in finally. For example, a 1200-byte read passes on
                // a 1200-byte rental.
                var received = _bufferPoolService.Rent(count);
                System.Buffer.BlockCopy(readBuffer.Bytes, 0, received.Bytes, 0, count);
                _pipeline.SendInboundStream(new ReceivedBytesMessage(received));
            }
            catch (OperationCanceledException)
            {
            }
            catch (IOException exception) when (exception.InnerException is SocketException socketException &&
                                                 socketException.SocketErrorCode == SocketError.WouldBlock)
            {
                // WouldBlock is reported as non-fatal with no disconnect; starting the next read
                // is left to the pipeline.
                _pipeline.SendInboundStream(new NonFatalReadExceptionMessage(exception));
            }
            catch (Exception exception)
            {
                // After Close, errors from the disposed stream are expected, and Close has already
                // reported Disconnected.
                if (_cancellationTokenSource.IsCancellationRequested)
                    return;
                _logger.Info($"Read failed: {exception.Message}");
                _pipeline.SendInboundStream(new DisconnectedMessage());
            }
            finally
            {
                readBuffer.Dispose();
            }
        }

        private async void Write(SendBytesMessage message)
        {
            try
            {
                // If Close cancels this wait, the OperationCanceledException is swallowed and the
                // message is still disposed.
                await _writeLock.WaitAsync(_cancellationTokenSource.Token).ConfigureAwait(false);
                try
                {
                    var stream = _stream;
                    // With no stream, the bytes are dropped without any report.
                    if (stream != null)
                        await stream.WriteAsync(message.Buffer.Bytes, 0, message.Buffer.Length, _cancellationTokenSource.Token).ConfigureAwait(false);
                }
                finally
                {
                    // Release sits in the inner finally, so it runs only once the permit was
                    // taken; a cancelled wait never releases.
                    _writeLock.Release();
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                if (!_cancellationTokenSource.IsCancellationRequested)
                    _pipeline.SendInboundStream(new PipelineFailureMessage(exception));
            }
            finally
            {
                message.Dispose();
            }
        }

        private void Close()
        {
            // Cancelling before disposing the stream lets pending operations see the cancellation
            // and stay silent about the errors the disposal causes.
            _cancellationTokenSource.Cancel();
            var stream = _stream;
            _stream = null;
            stream?.Dispose();
            // Requests still waiting for their replies end as disconnected.
            _pipeline.SendInboundStream(new DisconnectedMessage());
        }
    }
}
