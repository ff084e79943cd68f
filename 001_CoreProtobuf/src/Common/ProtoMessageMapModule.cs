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
    public class ProtoMessageMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 5: return typeof(ProtoMessage);
                default: return null;
            }
        }
    }
}
