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
    [DebuggerDisplay("Deal:{Deal};ErrorCode:{ErrorCode};ExecutionType:{ExecutionType}")]
    public partial class ProtoExecutionEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_EXECUTION_EVENT)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EXECUTION_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"executionType", IsRequired = true)]
        public ProtoExecutionType ExecutionType { get; set; } = ProtoExecutionType.Swap;

        [ProtoMember(3, Name = @"deal")]
        public ProtoJMDeal Deal { get; set; }
        public bool ShouldSerializeDeal() => Deal != null;
        public void ResetDeal() => Deal = null;

        [ProtoMember(4, Name = @"errorCode", IsRequired = true)]
        public ProtoCHErrorCode ErrorCode { get; set; } = ProtoCHErrorCode.BrokerNotFound;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Deal, nameof(Deal))
                .Property(ErrorCode, nameof(ErrorCode))
                .Property(ExecutionType, nameof(ExecutionType));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
