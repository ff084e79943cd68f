/*
 * Response message returning a required long balance with an optional MoneyDigits count. It also
 * implements IProtoMoneyDigits, and its Log passes whether MoneyDigits was actually set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public partial class ProtoJMGetStrategyInitialBalanceRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_GET_STRATEGY_INITIAL_BALANCE_RES)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_GET_STRATEGY_INITIAL_BALANCE_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        /// <summary>
        /// Reads 2 when unset, and ShouldSerializeMoneyDigits stays false then, so field 3 is
        /// omitted. For example, never setting digits gives MoneyDigits 2 and no field 3, while
        /// assigning 2 explicitly gives the same value but writes field 3.
        /// </summary>
        [ProtoMember(3, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Balance, nameof(Balance))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
