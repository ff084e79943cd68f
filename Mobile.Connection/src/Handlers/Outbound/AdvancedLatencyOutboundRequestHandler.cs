/*
 * Turns an AdvancedLatencyRequestMessage into the raw bytes of an HTTP request on the outbound
 * stream. The host and port give a URL, which is used only for logging. They also give the request
 * text from the generator, which the serializer encodes into a buffer sent as a SendBytesMessage.
 * The request message itself is not passed on, and every other message goes through unchanged.
 */
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Connection.Services;
using Mobile.Connection.Http;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Handlers.Outbound
{
    public sealed class AdvancedLatencyOutboundRequestHandler : IAdvancedLatencyOutboundRequestHandler
    {
        public AdvancedLatencyOutboundRequestHandler(
            IHttpTextSerializer httpTextSerializer,
            IAdvancedLatencyInfoHttpRequestGenerator advancedLatencyInfoHttpRequestGenerator,
            ILogger logger)
        {
            _httpTextSerializer = httpTextSerializer;
            _advancedLatencyInfoHttpRequestGenerator = advancedLatencyInfoHttpRequestGenerator;
            _logger = logger;
        }

        /// <inheritdoc />
        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            if (message is AdvancedLatencyRequestMessage advancedLatencyRequestMessage)
            {
                var (host, port) = advancedLatencyRequestMessage;
                var url = _advancedLatencyInfoHttpRequestGenerator.GenerateUrl("https", host, port);
                
                _logger.Info("Generating advanced latency request for url: " + url);
                var httpRequest = _advancedLatencyInfoHttpRequestGenerator.GenerateHttpRequest(host, port);
                var buffer = _httpTextSerializer.Serialize(httpRequest);
                _logger.Debug("Sending advanced latency request:\n" + httpRequest);
                context.SendOutboundStream(new SendBytesMessage(new PlainBuffer(buffer)));
                // Returning here keeps the original request message from reaching later handlers.
                return;
            }

            context.SendOutboundStream(message);
        }

        private readonly IAdvancedLatencyInfoHttpRequestGenerator _advancedLatencyInfoHttpRequestGenerator;
        private readonly IHttpTextSerializer _httpTextSerializer;
        private readonly ILogger _logger;
    }
}
