/*
 * Request message with a payload type at tag 1, defaulting to
 * PROTO_CH_PELLARO_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_REQ, and a required account id at tag
 * 2; logging records only the id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public partial class ProtoCHPellaroTraderAccountDepositWithdrawHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_CH_PELLARO_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_CH_PELLARO_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Clearing the backing field makes the getter fall back to the REQ constant.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write tag 2 on every serialization, even when the id is 0,
        /// which is the value a new instance starts with.
        /// </summary>
        [ProtoMember(2, Name = @"pellaroTraderAccountId", IsRequired = true)]
        public long PellaroTraderAccountId { get; set; }

        /// <summary>
        /// Only the account id goes to the builder; the payload type is left out.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder) => builder.Property(PellaroTraderAccountId, nameof(PellaroTraderAccountId));
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
