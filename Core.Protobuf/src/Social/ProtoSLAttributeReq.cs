/*
 * Defines an attribute request with a payload type defaulting to PROTO_SL_ATTRIBUTE_REQ and three
 * optional strings: PlantId, PartnerNickname and InviteLink. Each string is written only when
 * non-null, through its ShouldSerialize method, and can be cleared with its Reset method. Log
 * records all three in alphabetical order, matching the DebuggerDisplay text.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    [DebuggerDisplay("InviteLink:{InviteLink};PartnerNickname:{PartnerNickname};PlantId:{PlantId}")]
    public partial class ProtoSLAttributeReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoSocialPayloadType.PROTO_SL_ATTRIBUTE_REQ)]
        public ProtoSocialPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_ATTRIBUTE_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoSocialPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"plantId")]
        public string PlantId { get; set; }
        /// <summary>
        /// Only null suppresses field 2. An empty string still goes on the wire, so use
        /// ResetPlantId, not an empty string, to leave the field out.
        /// </summary>
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        [ProtoMember(3, Name = @"partnerNickname")]
        public string PartnerNickname { get; set; }
        /// <summary>
        /// Same rule for field 3: a null PartnerNickname is omitted, while "" is sent as a
        /// zero-length value.
        /// </summary>
        public bool ShouldSerializePartnerNickname() => PartnerNickname != null;
        public void ResetPartnerNickname() => PartnerNickname = null;

        [ProtoMember(4, Name = @"inviteLink")]
        public string InviteLink { get; set; }
        /// <summary>
        /// Field 4 follows the same pattern. A decoded message that lacks it leaves InviteLink
        /// null, not empty.
        /// </summary>
        public bool ShouldSerializeInviteLink() => InviteLink != null;
        public void ResetInviteLink() => InviteLink = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(InviteLink, nameof(InviteLink))
                .Property(PartnerNickname, nameof(PartnerNickname))
                .Property(PlantId, nameof(PlantId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
