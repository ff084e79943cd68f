using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Blotter;
using Core.Protobuf.Social;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoCommissionType
    {
        PROTO_COMMISSION_TYPE_UNSPECIFIED = 1,
        PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_AT_ONCE = 2,
        PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_SEPARATE = 3,
        PROTO_COMMISSION_TYPE_ROUND_TURN = 4,
    }
}
