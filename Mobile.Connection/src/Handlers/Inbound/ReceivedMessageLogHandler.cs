/*
 * Logs every received response or event as it passes through the inbound pipeline, then forwards
 * the message unchanged. Types listed in ProtoLogLevelHelper.TraceLoggedProtoTypes are logged at
 * trace level. When test tools are shown, the first arrival of a type that is also in
 * LogFirstReceiving is logged once at info instead. All other types are always logged at info.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Log;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Connection.Handlers.Inbound
{
    public class ReceivedMessageLogHandler : InboundTransformer<ReceivedResponseOrEventPipelineMessage>
    {
        private readonly ILogger _logger;
        private readonly IProtoObjectLogger _protoObjectLogger;
        private readonly IBuildConfiguration _buildConfiguration;

        public ReceivedMessageLogHandler(LoggerFactory loggerFactory, IProtoObjectLogger protoObjectLogger, IBuildConfiguration buildConfiguration)
        {
            _protoObjectLogger = protoObjectLogger;
            _buildConfiguration = buildConfiguration;
            _logger = loggerFactory.GetLogger<ReceivedMessageLogHandler>();
        }

        protected override IEnumerable<IInboundPipelineMessage> Transform(ReceivedResponseOrEventPipelineMessage message)
        {
            var receivedMessage = message.ResponseOrEvent;
            if (ProtoLogLevelHelper.TraceLoggedProtoTypes.Contains(receivedMessage.GetType()))
            {
                // Only checked for trace-listed types, so a type that is in LogFirstReceiving but
                // not in TraceLoggedProtoTypes is always logged at info.
                var isFirstMessageLog = _buildConfiguration.ShowTestTools && ProtoLogLevelHelper.LogFirstReceiving.Contains(receivedMessage.GetType());
                if (isFirstMessageLog)
                {
                    _logger.Info("Received First Time #{0}: {1}", message.CmdId, _protoObjectLogger.GetLogMessageFor(receivedMessage));
                    // Removing the type from the shared static collection sends its later arrivals
                    // to trace for every handler instance in the process.
                    ProtoLogLevelHelper.LogFirstReceiving.Remove(receivedMessage.GetType());
                }
                else
                {
                    _logger.Trace("Received#{0}: {1}", message.CmdId, _protoObjectLogger.GetLogMessageFor(receivedMessage));
                }
            }
            else
                _logger.Info("Received#{0}: {1}", message.CmdId, _protoObjectLogger.GetLogMessageFor(receivedMessage));

            // The same message is yielded back, so logging never changes what later handlers
            // receive.
            yield return message;
        }
    }
}
