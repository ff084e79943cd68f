/*
 * Defines a protobuf-net event that carries a partner's plant id, broker referral link, nickname
 * and nested settings, plus a payload type defaulting to PROTO_SL_PARTNER_EVENT. Every data field
 * is a nullable reference that is written only when non-null. The payload type is written only
 * after an explicit assignment. The debugger display and Log both list the data fields
 * alphabetically rather than by field number.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    [DebuggerDisplay("BrokerReferralLink:{BrokerReferralLink};PartnerNickname:{PartnerNickname};PlantId:{PlantId};Settings:{Settings}")]
    public partial class ProtoSLPartnerEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// While the backing field is null, the getter returns the constant and
        /// ShouldSerializePayloadType returns false, so a fresh event omits field 1.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoSocialPayloadType.PROTO_SL_PARTNER_EVENT)]
        public ProtoSocialPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_PARTNER_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoSocialPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"plantId")]
        public string PlantId { get; set; }
        /// <summary>
        /// Only null suppresses field 2; an empty PlantId is still sent.
        /// </summary>
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        [ProtoMember(3, Name = @"brokerReferralLink")]
        public string BrokerReferralLink { get; set; }
        public bool ShouldSerializeBrokerReferralLink() => BrokerReferralLink != null;
        public void ResetBrokerReferralLink() => BrokerReferralLink = null;

        [ProtoMember(4, Name = @"partnerNickname")]
        public string PartnerNickname { get; set; }
        public bool ShouldSerializePartnerNickname() => PartnerNickname != null;
        public void ResetPartnerNickname() => PartnerNickname = null;

        /// <summary>
        /// Field 5 is a nested ProtoSLPartnerSettings. Leaving it null drops it entirely, so a
        /// receiver cannot tell it apart from a sender that never set it.
        /// </summary>
        [ProtoMember(5, Name = @"settings")]
        public ProtoSLPartnerSettings Settings { get; set; }
        public bool ShouldSerializeSettings() => Settings != null;
        public void ResetSettings() => Settings = null;

        /// <summary>
        /// Logs in alphabetical order, BrokerReferralLink, PartnerNickname, PlantId, Settings,
        /// matching the DebuggerDisplay string, not the wire order 2 to 5.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BrokerReferralLink, nameof(BrokerReferralLink))
                .Property(PartnerNickname, nameof(PartnerNickname))
                .Property(PlantId, nameof(PlantId))
                .Property(Settings, nameof(Settings));
        }
        /// <summary>
        /// Exposes the enum's numeric value as uint for dispatch by IHasPayloadType consumers.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
