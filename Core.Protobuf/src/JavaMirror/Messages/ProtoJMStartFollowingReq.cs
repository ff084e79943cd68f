/*
 * Request naming a strategy follower id and an account SL equity threshold. Both longs are
 * required and always written, including when 0. The payload type defaults to the start following
 * request constant, and Log records both fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AccountSlEquityThreshold:{AccountSlEquityThreshold};StrategyFollowerId:{StrategyFollowerId}")]
    public partial class ProtoJMStartFollowingReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_START_FOLLOWING_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_START_FOLLOWING_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// A new instance holds 0 until assigned, and that 0 is still written because the field is
        /// required.
        /// </summary>
        [ProtoMember(2, Name = @"strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        /// <summary>
        /// Written as given at field 3; nothing here checks its range or sign.
        /// </summary>
        [ProtoMember(3, Name = @"accountSlEquityThreshold", IsRequired = true)]
        public long AccountSlEquityThreshold { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AccountSlEquityThreshold, nameof(AccountSlEquityThreshold))
                .Property(StrategyFollowerId, nameof(StrategyFollowerId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
