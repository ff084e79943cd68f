/*
 * Defines a protobuf-net request that carries a PlantId string next to its payload type. The
 * payload type defaults to PROTO_SL_GET_MY_PARTNER_REQ, and Log records PlantId.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    [DebuggerDisplay("PlantId:{PlantId}")]
    public partial class ProtoSLGetMyPartnerReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The getter returns the constant while the nullable backing field is null; only an
        /// explicit set makes ShouldSerializePayloadType true.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoSocialPayloadType.PROTO_SL_GET_MY_PARTNER_REQ)]
        public ProtoSocialPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_GET_MY_PARTNER_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoSocialPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"plantId")]
        public string PlantId { get; set; }
        /// <summary>
        /// Only null suppresses field 2, so an empty string is still written.
        /// </summary>
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        /// <summary>
        /// Only PlantId is logged; the payload type is left out.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PlantId, nameof(PlantId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
