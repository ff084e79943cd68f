/*
 * Event message that reports a balance together with an optional balance version and an optional
 * non-withdrawable bonus, with PROTO_BALANCE_CHANGED_EVENT as its default payload type. Balance is
 * required and always written. The two optional longs live in nullable backing fields, so presence
 * can be told apart from zero, and the log hook passes each presence flag along with its value.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoBalanceChangedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_BALANCE_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_BALANCE_CHANGED_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, with no presence tracking, so it is serialized even when 0.
        /// </summary>
        [ProtoMember(2, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        /// <summary>
        /// When unset, BalanceVersion reads as 0, the same as an explicit 0. Use
        /// ShouldSerializeBalanceVersion to tell the two apart, and ResetBalanceVersion to make the
        /// field absent again.
        /// </summary>
        [ProtoMember(3, Name = @"balanceVersion")]
        public long BalanceVersion { get => __pbn__BalanceVersion.GetValueOrDefault(); set => __pbn__BalanceVersion = value; }
        public bool ShouldSerializeBalanceVersion() => __pbn__BalanceVersion != null;
        public void ResetBalanceVersion() => __pbn__BalanceVersion = null;
        private long? __pbn__BalanceVersion;

        [ProtoMember(4, Name = @"nonWithdrawableBonus")]
        public long NonWithdrawableBonus { get => __pbn__NonWithdrawableBonus.GetValueOrDefault(); set => __pbn__NonWithdrawableBonus = value; }
        public bool ShouldSerializeNonWithdrawableBonus() => __pbn__NonWithdrawableBonus != null;
        public void ResetNonWithdrawableBonus() => __pbn__NonWithdrawableBonus = null;
        private long? __pbn__NonWithdrawableBonus;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Balance, nameof(Balance))
                .Property(BalanceVersion, ShouldSerializeBalanceVersion(), nameof(BalanceVersion))
                .Property(NonWithdrawableBonus, ShouldSerializeNonWithdrawableBonus(), nameof(NonWithdrawableBonus));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
