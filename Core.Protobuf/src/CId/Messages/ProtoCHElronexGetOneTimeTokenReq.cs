/*
 * A one-time-token request carrying BrokerId in field 2 and ClientId in field 3, plus the
 * payload-type tag. Each string is written only when it is not null, and both go to the log
 * builder.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCHElronexGetOneTimeTokenReq : IExtensible, ILoggableProtoObject, IHasPayloadType, IElronexRequestWithBrokerId, IElronexRequestWithClientId
    {
        /// <summary>
        /// Holds fields read from the wire that this contract does not map. GetExtensionObject
        /// creates it on first demand.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_ELRONEX_GET_ONE_TIME_TOKEN_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_ELRONEX_GET_ONE_TIME_TOKEN_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"brokerId")]
        public string BrokerId { get; set; }
        public bool ShouldSerializeBrokerId() => BrokerId != null;
        public void ResetBrokerId() => BrokerId = null;

        [ProtoMember(3, Name = @"clientId")]
        public string ClientId { get; set; }
        /// <summary>
        /// A null ClientId is left out of the output. After decoding a message without field 3,
        /// ClientId stays null.
        /// </summary>
        public bool ShouldSerializeClientId() => ClientId != null;
        public void ResetClientId() => ClientId = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Both identifiers are logged as plain properties, BrokerId first.
            builder
                .Property(BrokerId, nameof(BrokerId))
                .Property(ClientId, nameof(ClientId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
