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
    public enum ProtoCHStrategyFollowerStatus
    {
        Active = 1,
        Closed = 2,
        Paused = 3,
        RemovedBlocked = 4,
        ClosedBlocked = 5,
        PausedBlocked = 6,
        NoSignalPaused = 7,
    }
}
