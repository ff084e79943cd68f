using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Blotter;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    public enum ProtoSLAlgoType
    {
        BOT = 1,
        Bot = 2,
        Indicator = 3,
        ActivatorResearch = 4,
    }
}
