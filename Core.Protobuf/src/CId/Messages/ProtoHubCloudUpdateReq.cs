/*
 * Holds a request with payload type PROTO_HUB_CLOUD_UPDATE_REQ that carries an object kind, key,
 * version and raw byte data. Key and Data have no ShouldSerialize methods here. The log records
 * Type, Key and Version but never Data, so the payload bytes stay out of log output.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoHubCloudUpdateReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Reads as PROTO_HUB_CLOUD_UPDATE_REQ until assigned; only an assigned value makes
        /// ShouldSerializePayloadType true.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.PROTO_HUB_CLOUD_UPDATE_REQ)]
        public ProtoHubCloudPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoHubCloudPayloadType.PROTO_HUB_CLOUD_UPDATE_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"type", IsRequired = true)]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.Watchlist;

        [ProtoMember(3, Name = @"key")]
        public string Key { get; set; }

        /// <summary>
        /// Required and a long, so it is written even when it is 0.
        /// </summary>
        [ProtoMember(4, Name = @"version", IsRequired = true)]
        public long Version { get; set; }

        /// <summary>
        /// Starts null, as nothing initialises it.
        /// </summary>
        [ProtoMember(5, Name = @"data")]
        public byte[] Data { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Type, nameof(Type))
                .Property(Key, nameof(Key))
                .Property(Version, nameof(Version));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
