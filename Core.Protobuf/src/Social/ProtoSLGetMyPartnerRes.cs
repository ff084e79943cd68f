/*
 * Defines a protobuf-net response carrying a nickname, a broker referral link and a nested
 * ProtoSLPartnerSettings, plus its payload type, which defaults to PROTO_SL_GET_MY_PARTNER_RES.
 * Each field is written only when non-null. The payload type counts as set only after an explicit
 * assignment, and Log records the three data fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    public partial class ProtoSLGetMyPartnerRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The getter substitutes the constant while the backing field is null, and
        /// ShouldSerializePayloadType checks that field, so a default-valued assignment is still
        /// written.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoSocialPayloadType.PROTO_SL_GET_MY_PARTNER_RES)]
        public ProtoSocialPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_GET_MY_PARTNER_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoSocialPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"nickname")]
        public string Nickname { get; set; }
        /// <summary>
        /// Null omits field 2, while an empty string is still serialized.
        /// </summary>
        public bool ShouldSerializeNickname() => Nickname != null;
        public void ResetNickname() => Nickname = null;

        [ProtoMember(3, Name = @"brokerReferralLink")]
        public string BrokerReferralLink { get; set; }
        public bool ShouldSerializeBrokerReferralLink() => BrokerReferralLink != null;
        public void ResetBrokerReferralLink() => BrokerReferralLink = null;

        /// <summary>
        /// Nested message at field 4. When null nothing is written, and its required bool members
        /// are only emitted when an instance is present.
        /// </summary>
        [ProtoMember(4, Name = @"settings")]
        public ProtoSLPartnerSettings Settings { get; set; }
        public bool ShouldSerializeSettings() => Settings != null;
        public void ResetSettings() => Settings = null;

        /// <summary>
        /// Records the three data fields in declaration order, excluding the payload type.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Nickname, nameof(Nickname))
                .Property(BrokerReferralLink, nameof(BrokerReferralLink))
                .Property(Settings, nameof(Settings));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
