using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.JavaMirror.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Blotter;
using Core.Protobuf.Social;

namespace Core.Protobuf.Common
{
    public class CommonMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 50: return typeof(ProtoErrorRes);
                case 51: return typeof(ProtoHeartbeatEvent);
                default: return null;
            }
        }
    }
}
