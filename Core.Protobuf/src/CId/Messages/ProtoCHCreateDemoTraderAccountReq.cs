/*
 * Request message carrying deposit currency, leverage, account type and balance as optional
 * protobuf fields 2 to 5 after the payload type. Each value-type field keeps a nullable backing
 * store so that presence survives, with ShouldSerialize and Reset methods reading and clearing it.
 * Log passes those presence flags to the builder together with the values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCHCreateDemoTraderAccountReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_CREATE_DEMO_TRADER_ACCOUNT_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_CREATE_DEMO_TRADER_ACCOUNT_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        public bool ShouldSerializeDepositCurrency() => DepositCurrency != null;
        public void ResetDepositCurrency() => DepositCurrency = null;

        [ProtoMember(3, Name = @"leverage")]
        public int Leverage { get => __pbn__Leverage.GetValueOrDefault(); set => __pbn__Leverage = value; }
        public bool ShouldSerializeLeverage() => __pbn__Leverage != null;
        public void ResetLeverage() => __pbn__Leverage = null;
        private int? __pbn__Leverage;

        [ProtoMember(4, Name = @"traderAccountType")]
        public ProtoCHTraderAccountType TraderAccountType { get => __pbn__TraderAccountType ?? ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_HEDGED; set => __pbn__TraderAccountType = value; }
        public bool ShouldSerializeTraderAccountType() => __pbn__TraderAccountType != null;
        public void ResetTraderAccountType() => __pbn__TraderAccountType = null;
        private ProtoCHTraderAccountType? __pbn__TraderAccountType;

        [ProtoMember(5, Name = @"balance")]
        public long Balance { get => __pbn__Balance.GetValueOrDefault(); set => __pbn__Balance = value; }
        public bool ShouldSerializeBalance() => __pbn__Balance != null;
        public void ResetBalance() => __pbn__Balance = null;
        private long? __pbn__Balance;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Value-type fields are passed with their presence flag; DepositCurrency is a string,
            // so null already marks absence and no flag is passed.
            builder
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(Leverage, ShouldSerializeLeverage(), nameof(Leverage))
                .Property(TraderAccountType, ShouldSerializeTraderAccountType(), nameof(TraderAccountType))
                .Property(Balance, ShouldSerializeBalance(), nameof(Balance));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
