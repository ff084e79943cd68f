/*
 * Maps the blotter payload type numbers 8000 to 8007 to their protobuf message classes.
 */
using System;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    public class BlotterMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 8000: return typeof(ProtoBlotterFilterGetReq);
                case 8001: return typeof(ProtoBlotterFilterGetRes);
                case 8002: return typeof(ProtoBlotterFilterUpdateEvent);
                case 8003: return typeof(ProtoBlotterFilterUpdateReq);
                case 8004: return typeof(ProtoBlotterFilterUpdateRes);
                case 8005: return typeof(ProtoBlotterItemListReq);
                case 8006: return typeof(ProtoBlotterItemListRes);
                case 8007: return typeof(ProtoBlotterItemEvent);
                // Any other number gives null, meaning this module has no type for it.
                default: return null;
            }
        }
    }
}
