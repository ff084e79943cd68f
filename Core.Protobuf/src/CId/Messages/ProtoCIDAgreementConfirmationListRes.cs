/*
 * A protobuf-net response that returns a list of agreement types in field 2 next to its payload
 * type tag. Unknown fields are kept in the extension object.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCIDAgreementConfirmationListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_AGREEMENT_CONFIRMATION_LIST_RES)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_AGREEMENT_CONFIRMATION_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only and created empty, so it is never null. On read, protobuf-net adds each element
        /// it decodes to this list, keeping duplicates and order. An empty list writes nothing for
        /// field 2.
        /// </summary>
        [ProtoMember(2, Name = @"agreementType")]
        public List<ProtoCIDAgreementType> AgreementType { get; } = new List<ProtoCIDAgreementType>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // The whole list goes to ListProperty in one call, and the payload type is not logged.
            builder
                .ListProperty(AgreementType, nameof(AgreementType));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
