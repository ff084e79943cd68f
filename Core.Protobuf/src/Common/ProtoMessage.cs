using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;

namespace Core.Protobuf.Common
{
    /// <summary>
    /// The envelope every message travels in: the inner message's payload code, its bytes and the
    /// client id that pairs a response with its request. Its own code (read through
    /// IHasPayloadType) prefixes each frame.
    /// </summary>
    [ProtoContract()]
    [DebuggerDisplay("ClientMsgId:{ClientMsgId};PayloadType:{PayloadType}")]
    public class ProtoMessage : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType", IsRequired = true)]
        public uint PayloadType { get; set; }

        [ProtoMember(2, Name = @"payload")]
        public byte[] Payload { get; set; }
        public bool ShouldSerializePayload() => Payload != null;
        public void ResetPayload() => Payload = null;

        [ProtoMember(3, Name = @"clientMsgId")]
        public string ClientMsgId { get; set; }
        public bool ShouldSerializeClientMsgId() => ClientMsgId != null;
        public void ResetClientMsgId() => ClientMsgId = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ClientMsgId, nameof(ClientMsgId))
                .Property(PayloadType, nameof(PayloadType));
        }

        uint IHasPayloadType.PayloadType => (uint)ProtoCommonPayloadType.PROTO_MESSAGE;
    }
}
