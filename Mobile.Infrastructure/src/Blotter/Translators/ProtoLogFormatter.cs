/*
 * Builds the log text for a protobuf object. The builder gets the object, the development-features
 * setting and the verbose-logging setting. Only objects that implement ILoggableProtoObject write
 * their own fields into it.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Tools.Application.Configuration;
using Mobile.Connection.Implementation.Log;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(ExternallyControlled = true, ImplementsInterface = typeof(IProtoLogFormatter))]
    public class ProtoLogFormatter : IProtoLogFormatter
    {
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IVerboseLoggingProvider _verboseLoggingProvider;

        public ProtoLogFormatter(IShowDevelopmentFeatures showDevelopmentFeatures, IVerboseLoggingProvider verboseLoggingProvider)
        {
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _verboseLoggingProvider = verboseLoggingProvider;
        }

        public string FormatForLog(object protoObject)
        {
            var builder = new ProtoLogBuilder(protoObject, _showDevelopmentFeatures, _verboseLoggingProvider);

            // Objects that do not implement the interface still get a string, from the builder
            // alone with nothing added by the object.
            if (protoObject is ILoggableProtoObject loggableObject)
            {
                loggableObject.Log(builder);
            }

            return builder.Build().ToString();
        }
    }
}
