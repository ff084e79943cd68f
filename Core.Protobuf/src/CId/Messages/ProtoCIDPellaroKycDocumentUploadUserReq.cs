/*
 * Defines the request for a user to upload a KYC document: after the payload type it carries a
 * name, a document type and the content as a string. The payload type falls back to the
 * upload-user request value and is written only when set, while fields 2 to 4 are required and
 * always written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCIDPellaroKycDocumentUploadUserReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_PELLARO_KYC_DOCUMENT_UPLOAD_USER_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_PELLARO_KYC_DOCUMENT_UPLOAD_USER_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"documentType", IsRequired = true)]
        public ProtoCIDPellaroKycDocumentType DocumentType { get; set; }

        [ProtoMember(4, Name = @"content", IsRequired = true)]
        public string Content { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Name and type go through the plain property call, but content goes through
            // SecureProperty, keeping it apart from the openly logged fields.
            builder
                .Property(Name, nameof(Name))
                .Property(DocumentType, nameof(DocumentType))
                .SecureProperty(Content, nameof(Content));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
