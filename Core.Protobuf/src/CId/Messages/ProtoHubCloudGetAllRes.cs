/*
 * Response listing every returned object as repeated ProtoHubCloudObject entries in field 2, each
 * with its own key, version, data and type; Log hands the whole list to ListProperty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoHubCloudGetAllRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Reads PROTO_HUB_CLOUD_GET_ALL_RES when unset.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.PROTO_HUB_CLOUD_GET_ALL_RES)]
        public ProtoHubCloudPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoHubCloudPayloadType.PROTO_HUB_CLOUD_GET_ALL_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only and created with the instance, so it is never null. Deserialization adds each
        /// received entry to this list, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Name = @"object")]
        public List<ProtoHubCloudObject> Object { get; } = new List<ProtoHubCloudObject>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Object, nameof(Object));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
