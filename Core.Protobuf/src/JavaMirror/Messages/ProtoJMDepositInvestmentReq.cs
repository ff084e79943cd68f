/*
 * Holds a deposit request as a protobuf-net contract. Field 1 tags the message type, and fields 2
 * to 4 carry an amount, a strategy follower id and a flag. All three data fields are required, so
 * they are written even when zero or false and a receiver always sees them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Amount:{Amount};NewWay:{NewWay};StrategyFollowerId:{StrategyFollowerId}")]
    public partial class ProtoJMDepositInvestmentReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// While the nullable backing field is unset, the getter returns
        /// PROTO_JM_DEPOSIT_INVESTMENT_REQ and ShouldSerializePayloadType is false, so field 1 is
        /// omitted. Any assignment, even of that same value, makes the field written until
        /// ResetPayloadType clears it.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_DEPOSIT_INVESTMENT_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_DEPOSIT_INVESTMENT_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"amount", IsRequired = true)]
        public long Amount { get; set; }

        [ProtoMember(3, Name = @"strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        [ProtoMember(4, Name = @"newWay", IsRequired = true)]
        public bool NewWay { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Amount, nameof(Amount))
                .Property(NewWay, nameof(NewWay))
                .Property(StrategyFollowerId, nameof(StrategyFollowerId));
        }
        /// <summary>
        /// Exposes the enum's numeric value as uint for callers that hold the message only as
        /// IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
