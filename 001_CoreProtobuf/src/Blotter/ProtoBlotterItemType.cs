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
    public enum ProtoBlotterItemType
    {
        Deposit = 1,
        PAYMENT_WITHDRAWAL = 2,
        AccountCreated = 3,
        TypeUserLogin = 4,
        EconomicCalendarItem = 5,
        AutochartistItem = 6,
        TypeCidTargetName = 7,
    }
}
