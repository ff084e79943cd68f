using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Social;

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
    }
}
