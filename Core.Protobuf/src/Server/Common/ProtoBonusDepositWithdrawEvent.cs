/*
 * Wraps a single ProtoBonusDepositWithdraw record in a message whose payload type defaults to
 * PROTO_BONUS_DEPOSIT_WITHDRAW_EVENT. The nested record is optional: it stays null until assigned
 * and is left out of the wire while null. The log hook hands the whole nested object to the
 * builder.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>Pushed when the trader's bonus changes.</summary>
    [ProtoContract()]
    public partial class ProtoBonusDepositWithdrawEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_BONUS_DEPOSIT_WITHDRAW_EVENT)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_BONUS_DEPOSIT_WITHDRAW_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Null means no record was sent. Callers must check for null before reading its fields,
        /// since nothing here creates an instance on demand.
        /// </summary>
        [ProtoMember(2, Name = @"bonusDepositWithdraw")]
        public ProtoBonusDepositWithdraw BonusDepositWithdraw { get; set; }
        public bool ShouldSerializeBonusDepositWithdraw() => BonusDepositWithdraw != null;
        public void ResetBonusDepositWithdraw() => BonusDepositWithdraw = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BonusDepositWithdraw, nameof(BonusDepositWithdraw));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
