/*
 * Asks for a single legal entity by its numeric LegalEntityId, which is the only field logged.
 * PayloadType falls back to the fixed request tag while its nullable backing field is unset, so a
 * new instance already identifies itself.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("LegalEntityId:{LegalEntityId}")]
    public partial class ProtoGetLegalEntityByIdReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The getter returns this type's own tag when the backing field is null.
        /// ShouldSerializePayloadType, which protobuf-net finds by name, keeps field 1 off the wire
        /// until a value is assigned, and ResetPayloadType returns it to that state.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_BY_ID_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_BY_ID_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"legalEntityId", IsRequired = true)]
        public long LegalEntityId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(LegalEntityId, nameof(LegalEntityId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
