/*
 * Describes a request with an optional deposit currency, leverage and account type. Leverage and
 * AccountType are backed by nullable fields, so the message tracks whether each was set. Unset
 * leverage reads as 0 and an unset account type reads as PROTO_ACCOUNT_TYPE_HEDGED, yet neither is
 * written until it is assigned.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCIDCreateTraderAccountReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_CREATE_TRADER_ACCOUNT_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_CREATE_TRADER_ACCOUNT_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        /// <summary>
        /// A null currency is omitted, while an empty string is written.
        /// </summary>
        public bool ShouldSerializeDepositCurrency() => DepositCurrency != null;
        public void ResetDepositCurrency() => DepositCurrency = null;

        [ProtoMember(3, Name = @"leverage")]
        public int Leverage { get => __pbn__Leverage.GetValueOrDefault(); set => __pbn__Leverage = value; }
        public bool ShouldSerializeLeverage() => __pbn__Leverage != null;
        public void ResetLeverage() => __pbn__Leverage = null;
        private int? __pbn__Leverage;

        [ProtoMember(4, Name = @"accountType")]
        public ProtoAccountType AccountType { get => __pbn__AccountType ?? ProtoAccountType.PROTO_ACCOUNT_TYPE_HEDGED; set => __pbn__AccountType = value; }
        public bool ShouldSerializeAccountType() => __pbn__AccountType != null;
        public void ResetAccountType() => __pbn__AccountType = null;
        private ProtoAccountType? __pbn__AccountType;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Passes the ShouldSerialize result along with Leverage and AccountType, so the
            // builder receives whether each value was assigned or is only the fallback.
            builder
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(Leverage, ShouldSerializeLeverage(), nameof(Leverage))
                .Property(AccountType, ShouldSerializeAccountType(), nameof(AccountType));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
