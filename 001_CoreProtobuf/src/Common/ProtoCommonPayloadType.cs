using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Blotter;
using Core.Protobuf.Social;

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
