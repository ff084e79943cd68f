/*
 * Holds a protobuf message with payload type PROTO_HUB_CLOUD_REMOVE_EVENT that names an object by
 * kind and key, together with its last version. The payload type reads back as that constant until
 * it is assigned, and it is written only after an assignment. The type and lastVersion fields are
 * marked required, so protobuf-net always writes them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Key:{Key};LastVersion:{LastVersion};Type:{Type}")]
    public partial class ProtoHubCloudRemoveEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// While the nullable backing field is null the getter returns
        /// PROTO_HUB_CLOUD_REMOVE_EVENT, so the IHasPayloadType cast below yields that number even
        /// on a fresh instance.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.PROTO_HUB_CLOUD_REMOVE_EVENT)]
        public ProtoHubCloudPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoHubCloudPayloadType.PROTO_HUB_CLOUD_REMOVE_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"type", IsRequired = true)]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.Watchlist;

        [ProtoMember(3, Name = @"key")]
        public string Key { get; set; }
        /// <summary>
        /// protobuf-net omits field 3 when Key is null; ResetKey restores that state.
        /// </summary>
        public bool ShouldSerializeKey() => Key != null;
        public void ResetKey() => Key = null;

        [ProtoMember(4, Name = @"lastVersion", IsRequired = true)]
        public int LastVersion { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Key, nameof(Key))
                .Property(LastVersion, nameof(LastVersion))
                .Property(Type, nameof(Type));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
