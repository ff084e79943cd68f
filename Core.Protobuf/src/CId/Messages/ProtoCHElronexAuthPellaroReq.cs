/*
 * Request message carrying username, password and broker id as optional strings in fields 2 to 4
 * after the payload type, and implementing IElronexRequestWithBrokerId. Each string treats null as
 * unset through its ShouldSerialize and Reset pair. Log sends Password through SecureProperty and
 * the other two through Property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Password:{Password};Username:{Username}")]
    public partial class ProtoCHElronexAuthPellaroReq : IExtensible, ILoggableProtoObject, IHasPayloadType, IElronexRequestWithBrokerId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_ELRONEX_AUTH_PELLARO_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_ELRONEX_AUTH_PELLARO_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"username")]
        public string Username { get; set; }
        public bool ShouldSerializeUsername() => Username != null;
        public void ResetUsername() => Username = null;

        [ProtoMember(3, Name = @"password")]
        public string Password { get; set; }
        public bool ShouldSerializePassword() => Password != null;
        public void ResetPassword() => Password = null;

        [ProtoMember(4, Name = @"brokerId")]
        public string BrokerId { get; set; }
        public bool ShouldSerializeBrokerId() => BrokerId != null;
        public void ResetBrokerId() => BrokerId = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Password is logged first, ahead of Username, which differs from the field-number
            // order.
            builder
                .SecureProperty(Password, nameof(Password))
                .Property(Username, nameof(Username))
                .Property(BrokerId, nameof(BrokerId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
