using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Blotter;
using Core.Protobuf.Social;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoTimeFrameRoi
    {
        Week = 1,
        Month = 2,
        ThreeMonth = 3,
        HalfYear = 4,
        Year = 5,
        AllLife = 6,
        Day = 7,
    }
}
