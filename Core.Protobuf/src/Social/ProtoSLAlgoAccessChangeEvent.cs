/*
 * Event message that carries only its optional payload type, taken from the social payload enum
 * with the access-change event as the fallback.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    public partial class ProtoSLAlgoAccessChangeEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoSocialPayloadType.PROTO_SL_ALGO_ACCESS_CHANGE_EVENT)]
        public ProtoSocialPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_ALGO_ACCESS_CHANGE_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Setting the backing field to null means a write leaves out tag 1 entirely, and a reader
        /// then gets the fallback from the getter.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoSocialPayloadType? __pbn__PayloadType;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder) { }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
