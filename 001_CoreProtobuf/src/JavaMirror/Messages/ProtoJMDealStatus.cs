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
    public enum ProtoJMDealStatus
    {
        Filled = 1,
        PartiallyFilled = 2,
        ClosedCompleterely = 3,
        Rejected = 4,
        Cancelled = 5,
        ClosedPartially = 6,
    }
}
