/*
 * Maps payload number 5, PROTO_MESSAGE in ProtoCommonPayloadType, to ProtoMessage and returns null
 * for every other number.
 */
using System;

namespace Core.Protobuf.Common
{
    public class ProtoMessageMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 5: return typeof(ProtoMessage);
                default: return null;
            }
        }
    }
}
