/*
 * Deserializes a raw blotter payload into the proto type registered for its item type. It asks the
 * translators map for the payload type, then hands the bytes to the proto deserializer. Callers
 * receive null both when no type is registered and when deserialization fails, so they must handle
 * null.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(InstanceKind.Singleton, typeof(IBlotterPayloadDeserializer))]
    public class BlotterPayloadDeserializer : IBlotterPayloadDeserializer
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BlotterPayloadDeserializer");

        private readonly IBlotterTranslatorsMap _blotterTranslatorsMap;
        private readonly IProtoDeserializer _protoDeserializer;

        public BlotterPayloadDeserializer(IProtoDeserializer protoDeserializer, IBlotterTranslatorsMap blotterTranslatorsMap)
        {
            _protoDeserializer = protoDeserializer;
            _blotterTranslatorsMap = blotterTranslatorsMap;
        }

        public object Deserialize(byte[] protoPayload, ProtoBlotterItemType itemType)
        {
            var protoPayloadType = _blotterTranslatorsMap.GetProtoPayloadType(itemType);
            // An item type without a registered payload type is skipped silently, with no log
            // entry.
            if (protoPayloadType == null)
                return null;

            // Any exception from malformed bytes is caught, so one bad item does not stop
            // processing of the rest.
            try
            {
                return _protoDeserializer.Deserialize(protoPayload, protoPayloadType);
            }
            catch (Exception e)
            {
                // The detailed message, built from the payload bytes, item type and target type,
                // goes to the info log. A separate developer error flags the failure.
                _logger.InfoException(e, CreateLogMessageService.CreateDeserializeErrorMessage(protoPayload, itemType, protoPayloadType));
                _logger.DevError("Could not deserialize blotter message");
                return null;
            }
        }
    }
}
