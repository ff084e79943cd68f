/*
 * Response carrying a repeated list of access entries under tag 2, with
 * PROTO_SL_ALGO_PURCHASES_RES as the fallback payload type. Only the list is logged.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    public partial class ProtoSLAlgoAccessListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoSocialPayloadType.PROTO_SL_ALGO_PURCHASES_RES)]
        public ProtoSocialPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_ALGO_PURCHASES_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only and created empty, so it is never null. Protobuf-net adds one decoded entry to
        /// it for each tag-2 record, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Name = @"access")]
        public List<ProtoSLAlgoAccess> Access { get; } = new List<ProtoSLAlgoAccess>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // ListProperty receives the live list, not a copy made here.
            builder
                .ListProperty(Access, nameof(Access));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
