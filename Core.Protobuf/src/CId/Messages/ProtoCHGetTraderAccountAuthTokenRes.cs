/*
 * Reply carrying an optional auth token string and a payload type that defaults to
 * PROTO_CH_GET_TRADER_ACCOUNT_AUTH_TOKEN_RES; unlike the plain values in sibling messages, the
 * token is logged through SecureProperty.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AuthToken:{AuthToken}")]
    public partial class ProtoCHGetTraderAccountAuthTokenRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_GET_TRADER_ACCOUNT_AUTH_TOKEN_RES)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_GET_TRADER_ACCOUNT_AUTH_TOKEN_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"authToken")]
        public string AuthToken { get; set; }
        /// <summary>
        /// A null token leaves field 2 out of the output entirely, while an empty string is not
        /// null and is still written.
        /// </summary>
        public bool ShouldSerializeAuthToken() => AuthToken != null;
        public void ResetAuthToken() => AuthToken = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .SecureProperty(AuthToken, nameof(AuthToken));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
