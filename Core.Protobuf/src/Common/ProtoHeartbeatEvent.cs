/*
 * Holds a heartbeat message whose only field is its payload type, PROTO_HEARTBEAT_EVENT (51), the
 * number that CommonMessagesMapModule maps to this class.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Protobuf.Common
{
    [ProtoContract()]
    public partial class ProtoHeartbeatEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset by default, so a fresh heartbeat writes no fields at all.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCommonPayloadType.PROTO_HEARTBEAT_EVENT)]
        public ProtoCommonPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCommonPayloadType.PROTO_HEARTBEAT_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCommonPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Nothing is passed to the builder, since the message carries no data fields beyond the
        /// payload type.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder) { }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
