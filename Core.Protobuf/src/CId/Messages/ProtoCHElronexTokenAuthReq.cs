/*
 * A token authentication request holding a refresh token in field 2 and a BrokerId in field 3,
 * with the payload-type tag. Null strings stay off the wire, and the token is logged through a
 * different call from the broker id.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ElronexRefreshToken:{ElronexRefreshToken}")]
    public partial class ProtoCHElronexTokenAuthReq : IExtensible, ILoggableProtoObject, IHasPayloadType, IElronexRequestWithBrokerId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_ELRONEX_TOKEN_AUTH_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_ELRONEX_TOKEN_AUTH_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Optional: ShouldSerializeElronexRefreshToken reports false while the token is null, so
        /// an unset token is not sent.
        /// </summary>
        [ProtoMember(2, Name = @"elronexRefreshToken")]
        public string ElronexRefreshToken { get; set; }
        public bool ShouldSerializeElronexRefreshToken() => ElronexRefreshToken != null;
        public void ResetElronexRefreshToken() => ElronexRefreshToken = null;

        [ProtoMember(3, Name = @"brokerId")]
        public string BrokerId { get; set; }
        public bool ShouldSerializeBrokerId() => BrokerId != null;
        public void ResetBrokerId() => BrokerId = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // The refresh token goes through SecureProperty while BrokerId uses Property. Keep
            // that split when adding fields that carry credentials.
            builder
                .SecureProperty(ElronexRefreshToken, nameof(ElronexRefreshToken))
                .Property(BrokerId, nameof(BrokerId));
        }
        /// <summary>
        /// The numeric tag for this message. It equals the number of
        /// PROTO_CH_ELRONEX_TOKEN_AUTH_REQ unless another value was assigned.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
