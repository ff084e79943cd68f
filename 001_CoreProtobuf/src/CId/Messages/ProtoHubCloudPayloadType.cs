using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Blotter;
using Core.Protobuf.Social;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoHubCloudPayloadType
    {
        PROTO_HUB_CLOUD_CREATE_EVENT = 7000,
        PROTO_HUB_CLOUD_CREATE_REQ = 7001,
        PROTO_HUB_CLOUD_CREATE_RES = 7002,
        PROTO_HUB_CLOUD_GET_ALL_REQ = 7003,
        PROTO_HUB_CLOUD_GET_ALL_RES = 7004,
        PROTO_HUB_CLOUD_REMOVE_EVENT = 7005,
        PROTO_HUB_CLOUD_REMOVE_REQ = 7006,
        PROTO_HUB_CLOUD_SEARCH_REQ = 7007,
        PROTO_HUB_CLOUD_SEARCH_RES = 7008,
        PROTO_HUB_CLOUD_UPDATE_EVENT = 7009,
        PROTO_HUB_CLOUD_UPDATE_REQ = 7010,
        PROTO_HUB_CLOUD_UPDATE_RES = 7011,
    }
}
