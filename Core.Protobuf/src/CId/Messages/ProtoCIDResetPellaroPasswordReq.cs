/*
 * Request carrying three optional strings, email, broker name and redirect app name, as fields 2
 * to 4 after the payload type. Each is written only when non-null, and both the debugger display
 * and Log list them in alphabetical order.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("BrokerName:{BrokerName};Email:{Email};RedirectAppName:{RedirectAppName}")]
    public partial class ProtoCIDResetPellaroPasswordReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as PROTO_CID_RESET_PELLARO_PASSWORD_REQ without being written.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_RESET_PELLARO_PASSWORD_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_RESET_PELLARO_PASSWORD_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Null means absent: ShouldSerializeEmail skips field 2 and ResetEmail restores null; an
        /// empty string is non-null and is still written.
        /// </summary>
        [ProtoMember(2, Name = @"email")]
        public string Email { get; set; }
        public bool ShouldSerializeEmail() => Email != null;
        public void ResetEmail() => Email = null;

        /// <summary>
        /// BrokerName and RedirectAppName follow the same null-means-absent rule for fields 3 and
        /// 4.
        /// </summary>
        [ProtoMember(3, Name = @"brokerName")]
        public string BrokerName { get; set; }
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        [ProtoMember(4, Name = @"redirectAppName")]
        public string RedirectAppName { get; set; }
        public bool ShouldSerializeRedirectAppName() => RedirectAppName != null;
        public void ResetRedirectAppName() => RedirectAppName = null;

        /// <summary>
        /// Properties reach the builder as BrokerName, Email, RedirectAppName, not in field-number
        /// order; the payload type is omitted.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BrokerName, nameof(BrokerName))
                .Property(Email, nameof(Email))
                .Property(RedirectAppName, nameof(RedirectAppName));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
