/*
 * Gathers the bytes of an HTTP response from the advanced latency endpoint and turns them into one
 * AdvancedLatencyResponseMessage. Received bytes are appended to a memory stream. On a
 * StoppedReceivingBytesMessage, the whole stream is decoded as text, split into parts, and its
 * body is sent downstream. Failure and disconnect messages empty the stream. Every incoming
 * message is forwarded after this handling, so the response message goes out before the stop
 * message that produced it.
 */
using System;
using System.IO;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Http;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Handlers.Outbound
{
    public sealed class AdvancedLatencyInboundRequestHandler : IAdvancedLatencyInboundRequestHandler
    {
        /// <summary>
        /// This is only the starting capacity; the stream grows beyond it as needed.
        /// </summary>
        public const int InitialBufferCapacity = 65535;

        private readonly IHttpResponseSplitter _httpResponseSplitter;
        private readonly IHttpTextSerializer _httpTextSerializer;
        public AdvancedLatencyInboundRequestHandler(
            IHttpTextSerializer httpTextSerializer,
            IHttpResponseSplitter httpResponseSplitter,
            ILogger logger)
        {
            _httpTextSerializer = httpTextSerializer;
            _httpResponseSplitter = httpResponseSplitter;
            _logger = logger;
            _memoryStream = new MemoryStream(InitialBufferCapacity);
        }

        /// <inheritdoc />
        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            switch (message)
            {
                case ReceivedBytesMessage receivedBytesMessage:
                    HandleReceiveBytes(receivedBytesMessage);
                    break;
                case StoppedReceivingBytesMessage:
                    HandleStop(context);
                    break;
                case PipelineFailureMessage:
                case DisconnectedMessage:
                    Reset();
                    break;
            }

            context.SendInboundStream(message);
        }

        private readonly ILogger _logger;
        private readonly MemoryStream _memoryStream;

        private void Reset()
        {
            // Rewinding and truncating to zero length makes the next response start in an empty
            // stream.
            _memoryStream.Seek(0, SeekOrigin.Begin);
            _memoryStream.SetLength(0);
        }

        private void HandleReceiveBytes(ReceivedBytesMessage receivedBytesMessage)
        {
            _logger.Debug("Received data from server, length: " + receivedBytesMessage.Buffer.Length);
            // The byte array can be longer than the received data, so only its first Length bytes
            // are written.
            _memoryStream.Write(receivedBytesMessage.Buffer.Bytes[..receivedBytesMessage.Buffer.Length]);
        }

        private void HandleStop(IPipelineHandlerContext context)
        {
            // When nothing was received, no response message is produced and the stop message is
            // simply forwarded.
            if (_memoryStream.Length == 0)
            {
                return;
            }

            _memoryStream.Seek(0, SeekOrigin.Begin);
            // The stream is not emptied here; only a failure or disconnect message clears it.
            var response = _httpTextSerializer.Deserialize(_memoryStream.ToArray());
            var (_, body) = _httpResponseSplitter.Split(response);
            if (body == null)
            {
                // This exception leaves HandleInboundStream, so the stop message is not forwarded
                // in this case.
                throw new InvalidOperationException("Response body could not be null");
            }

            _logger.Debug("Received response: " + body);
            context.SendInboundStream(new AdvancedLatencyResponseMessage(body));
        }
    }
}
