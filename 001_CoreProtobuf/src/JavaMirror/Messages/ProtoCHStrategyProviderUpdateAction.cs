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
    public enum ProtoCHStrategyProviderUpdateAction
    {
        CHSTRATEGY_PROVIDER_UPDATE_CREATED = 1,
        CHSTRATEGY_PROVIDER_UPDATE_DELETED = 2,
        CHSTRATEGY_PROVIDER_UPDATE_MODIFIED = 3,
    }
}
