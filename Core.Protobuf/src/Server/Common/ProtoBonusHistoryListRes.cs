/*
 * One page of bonus history: a list of ProtoBonusDepositWithdraw records plus a required HasMore
 * flag, with PROTO_BONUS_HISTORY_LIST_RES as its default payload type. The same list instance is
 * exposed through IChunkyListResponse, so items added through either view appear in both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("BonusDepositWithdraw:{BonusDepositWithdraw};HasMore:{HasMore}")]
    public partial class ProtoBonusHistoryListRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IChunkyListResponse<ProtoBonusDepositWithdraw>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"bonusDepositWithdraw")]
        public List<ProtoBonusDepositWithdraw> BonusDepositWithdraw { get; } = new List<ProtoBonusDepositWithdraw>();

        /// <summary>
        /// Required, so false is written too. A reader sees an explicit false rather than an absent
        /// field.
        /// </summary>
        [ProtoMember(3, Name = @"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        /// <summary>
        /// Returns the live list, not a copy. Changes made through GetItems therefore reach the
        /// serialized message.
        /// </summary>
        IList<ProtoBonusDepositWithdraw> IChunkyListResponse<ProtoBonusDepositWithdraw>.GetItems() => BonusDepositWithdraw;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(BonusDepositWithdraw, nameof(BonusDepositWithdraw))
                .Property(HasMore, nameof(HasMore));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
