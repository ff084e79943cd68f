/*
 * Maps payload numbers 50 and 51, the ProtoCommonPayloadType values for error and heartbeat, to
 * ProtoErrorRes and ProtoHeartbeatEvent; any other number yields null.
 */
using System;

namespace Core.Protobuf.Common
{
    public class CommonMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 50: return typeof(ProtoErrorRes);
                case 51: return typeof(ProtoHeartbeatEvent);
                default: return null;
            }
        }
    }
}
