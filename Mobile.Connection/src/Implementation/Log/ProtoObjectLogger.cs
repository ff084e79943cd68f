/*
 * Turns an object into a log line by creating a new ProtoLogBuilder for it. If the object
 * implements ILoggableProtoObject, it fills in its own properties; any other object gets only what
 * the builder writes by itself plus the closing brace from Build. Each call uses its own builder,
 * so no text carries over between messages.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Log;

namespace Mobile.Connection.Implementation.Log
{
    [Export(typeof(IProtoObjectLogger))]
    public sealed class ProtoObjectLogger : IProtoObjectLogger
    {
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IVerboseLoggingProvider _verboseLoggingProvider;

        public ProtoObjectLogger(IShowDevelopmentFeatures showDevelopmentFeatures, IVerboseLoggingProvider verboseLoggingProvider)
        {
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _verboseLoggingProvider = verboseLoggingProvider;
        }

        public string GetLogMessageFor(object protoObject)
        {
            var logBuilder = new ProtoLogBuilder(protoObject, _showDevelopmentFeatures, _verboseLoggingProvider);
            if (protoObject is ILoggableProtoObject loggableProtoObject)
                loggableProtoObject.Log(logBuilder);

            return logBuilder.Build().ToString();
        }
    }
}
