/*
 * Returns at most one ProtoLegalEntity. A null LegalEntity is left off the wire, so the receiver
 * sees an absent field rather than an empty message. The payload type tag defaults to the response
 * value and is exposed as a uint through IHasPayloadType.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("LegalEntity:{LegalEntity}")]
    public partial class ProtoGetLegalEntityByIdRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_BY_ID_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_BY_ID_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"legalEntity")]
        public ProtoLegalEntity LegalEntity { get; set; }
        /// <summary>
        /// protobuf-net finds ShouldSerializeLegalEntity by name and omits field 2 when it returns
        /// false. ResetLegalEntity clears the field back to that absent state.
        /// </summary>
        public bool ShouldSerializeLegalEntity() => LegalEntity != null;
        public void ResetLegalEntity() => LegalEntity = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(LegalEntity, nameof(LegalEntity));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
