/*
 * Logs outbound requests without changing the stream. For a SendRequestMessage whose request type
 * the mapper knows, it writes Sent# with the command id and a description from the proto object
 * logger. Types listed in ProtoLogLevelHelper.TraceLoggedProtoTypes are logged at Trace level, and
 * all others at Info. Every message, whether logged or not, is forwarded unchanged.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Connection.Log;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Handlers.Outbound
{
    /// <summary>
    /// Exported as transient and also under IOutboundHandler, so each resolution gets its own
    /// instance.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(ISentMessageLogHandler), typeof(IOutboundHandler))]
    public class SentMessageLogHandler : ISentMessageLogHandler
    {
        public SentMessageLogHandler(
            IProtoMessageMapper protoMessageMapper,
            LoggerFactory loggerFactory,
            IProtoObjectLogger protoObjectLogger)
        {
            _logger = loggerFactory.GetLogger<SentMessageLogHandler>();
            _protoMessageMapper = protoMessageMapper;
            _protoObjectLogger = protoObjectLogger;
        }

        /// <inheritdoc />
        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            if (message is SendRequestMessage sendRequestMessage)
            {
                var proto = sendRequestMessage.ProtoRequest;

                // Requests of unmapped types are not logged here; ProtoToProtoMessageHandler is
                // the one that warns about them.
                if (_protoMessageMapper.HasPayloadType(proto))
                {
                    LogProtoMessage(proto, sendRequestMessage.CmdId);
                }
            }

            context.SendOutboundStream(message);
        }

        private void LogProtoMessage(object protoObject, string? cmdId)
        {
            if (ProtoLogLevelHelper.TraceLoggedProtoTypes.Contains(protoObject.GetType()))
            {
                _logger.Trace("Sent#{0}: {1}", cmdId, _protoObjectLogger.GetLogMessageFor(protoObject));
            }
            else
            {
                _logger.Info("Sent#{0}: {1}", cmdId, _protoObjectLogger.GetLogMessageFor(protoObject));
            }
        }

        private readonly ILogger _logger;
        private readonly IProtoMessageMapper _protoMessageMapper;
        private readonly IProtoObjectLogger _protoObjectLogger;
    }
}
