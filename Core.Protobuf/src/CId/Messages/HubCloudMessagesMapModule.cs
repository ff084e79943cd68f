/*
 * Resolves a numeric payload type to the message class registered for it, covering the contiguous
 * range 7000 to 7011 of create, get-all, remove, search and update messages. Any number outside
 * that range yields null rather than an exception, so callers must check the result.
 */
using System;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    public class HubCloudMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 7000: return typeof(ProtoHubCloudCreateEvent);
                case 7001: return typeof(ProtoHubCloudCreateReq);
                case 7002: return typeof(ProtoHubCloudCreateRes);
                case 7003: return typeof(ProtoHubCloudGetAllReq);
                case 7004: return typeof(ProtoHubCloudGetAllRes);
                case 7005: return typeof(ProtoHubCloudRemoveEvent);
                case 7006: return typeof(ProtoHubCloudRemoveReq);
                case 7007: return typeof(ProtoHubCloudSearchReq);
                case 7008: return typeof(ProtoHubCloudSearchRes);
                case 7009: return typeof(ProtoHubCloudUpdateEvent);
                case 7010: return typeof(ProtoHubCloudUpdateReq);
                case 7011: return typeof(ProtoHubCloudUpdateRes);
                // Null marks an unknown number; for example, 6999 and 7012 both land here.
                default: return null;
            }
        }
    }
}
