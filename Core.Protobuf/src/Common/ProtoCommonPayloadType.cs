/*
 * Payload numbers for common messages, matched by the two map modules.
 */
using ProtoBuf;

namespace Core.Protobuf.Common
{
    [ProtoContract()]
    public enum ProtoCommonPayloadType
    {
        PROTO_MESSAGE = 5,
        PROTO_ERROR_RES = 50,
        PROTO_HEARTBEAT_EVENT = 51,
    }
}
