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
    public enum ProtoTrendbarPeriod
    {
        M1 = 1,
        M2 = 2,
        M3 = 3,
        M4 = 4,
        M5 = 5,
        M10 = 6,
        M15 = 7,
        M30 = 8,
        H1 = 9,
        H4 = 10,
        H12 = 11,
        D1 = 12,
        W1 = 13,
        Mn = 14,
    }
}
