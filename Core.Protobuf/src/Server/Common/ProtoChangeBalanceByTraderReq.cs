/*
 * Request to change a balance by Amount, with an optional note, a change type and a NewWay flag,
 * with PROTO_CHANGE_BALANCE_BY_TRADER_REQ as its default payload type. Every field except the note
 * is required and written even at its default value. The note is left out while null.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Amount:{Amount};ExternalNote:{ExternalNote};NewWay:{NewWay};Type:{Type}")]
    public partial class ProtoChangeBalanceByTraderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"amount", IsRequired = true)]
        public long Amount { get; set; }

        [ProtoMember(3, Name = @"externalNote")]
        public string ExternalNote { get; set; }
        /// <summary>
        /// The note's presence is decided only by null. An empty string is still sent, while null
        /// leaves field 3 out.
        /// </summary>
        public bool ShouldSerializeExternalNote() => ExternalNote != null;
        public void ResetExternalNote() => ExternalNote = null;

        /// <summary>
        /// Starts as DepositWithdral, the enum's first member, so an unset type is sent as that
        /// value.
        /// </summary>
        [ProtoMember(4, Name = @"type", IsRequired = true)]
        public ProtoChangeBalanceType Type { get; set; } = ProtoChangeBalanceType.DepositWithdral;

        /// <summary>
        /// Required, so false is written explicitly.
        /// </summary>
        [ProtoMember(5, Name = @"newWay", IsRequired = true)]
        public bool NewWay { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Amount, nameof(Amount))
                .Property(ExternalNote, nameof(ExternalNote))
                .Property(NewWay, nameof(NewWay))
                .Property(Type, nameof(Type));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
