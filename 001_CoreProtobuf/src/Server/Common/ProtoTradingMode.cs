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
    public enum ProtoTradingMode
    {
        PROTO_TRADING_MODE_ENABLED = 1,
        PROTO_TRADING_MODE_REDUCE_ONLY = 2,
        PROTO_TRADING_MODE_DISABLED = 3,
        PROTO_TRADING_MODE_INVEST_ONLY = 4,
    }
}
