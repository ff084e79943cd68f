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
    public enum ProtoCHTraderAccountUpdateAction
    {
        ADD = 1,
        REMOVE = 2,
        Added = 3,
        Removed = 4,
        Changed = 5,
    }
}
