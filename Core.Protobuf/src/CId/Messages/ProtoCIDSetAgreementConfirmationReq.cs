/*
 * Request carrying one required agreement type beside the payload type tag. Log and the debugger
 * display both expose only AgreementType. PayloadType resolves to the set-agreement-confirmation
 * request constant unless it is set otherwise.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AgreementType:{AgreementType}")]
    public partial class ProtoCIDSetAgreementConfirmationReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so they survive a
        /// deserialize-then-serialize round trip.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_SET_AGREEMENT_CONFIRMATION_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_SET_AGREEMENT_CONFIRMATION_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so protobuf-net always writes it, even when it still holds its initial Term
        /// value.
        /// </summary>
        [ProtoMember(2, Name = @"agreementType", IsRequired = true)]
        public ProtoCIDAgreementType AgreementType { get; set; } = ProtoCIDAgreementType.Term;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AgreementType, nameof(AgreementType));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
