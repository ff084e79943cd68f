/*
 * Returns a list of ProtoCIDPartnerRank entries, a current rank id and the current month volume in
 * USD as a double. Log reports all three in declaration order.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCIDGetPartnerRanksRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_GET_PARTNER_RANKS_RES)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_GET_PARTNER_RANKS_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list is get-only and never null. Each rank is one repeated field 2, and decoding
        /// appends into this existing list.
        /// </summary>
        [ProtoMember(2, Name = @"rank")]
        public List<ProtoCIDPartnerRank> Rank { get; } = new List<ProtoCIDPartnerRank>();

        /// <summary>
        /// Not required, so a CurrentRankId of 0 is left off the wire and is indistinguishable from
        /// an absent field.
        /// </summary>
        [ProtoMember(3, Name = @"currentRankId")]
        public int CurrentRankId { get; set; }

        /// <summary>
        /// The same zero rule applies to the double: 0.0 is omitted and an absent field decodes as
        /// 0.0.
        /// </summary>
        [ProtoMember(4, Name = @"currentMonthVolumeInUsd")]
        public double CurrentMonthVolumeInUsd { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Rank, nameof(Rank))
                .Property(CurrentRankId, nameof(CurrentRankId))
                .Property(CurrentMonthVolumeInUsd, nameof(CurrentMonthVolumeInUsd));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
