/*
 * Numbers the blotter message kinds from 8000 to 8007. Each message's PayloadType defaults to its
 * own value, and IHasPayloadType exposes it as a uint.
 */
using ProtoBuf;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    public enum ProtoBlotterPayloadType
    {
        PROTO_BLOTTER_FILTER_GET_REQ = 8000,
        PROTO_BLOTTER_FILTER_GET_RES = 8001,
        PROTO_BLOTTER_FILTER_UPDATE_EVENT = 8002,
        PROTO_BLOTTER_FILTER_UPDATE_REQ = 8003,
        PROTO_BLOTTER_FILTER_UPDATE_RES = 8004,
        PROTO_BLOTTER_ITEM_LIST_REQ = 8005,
        PROTO_BLOTTER_ITEM_LIST_RES = 8006,
        PROTO_BLOTTER_ITEM_EVENT = 8007,
    }
}
