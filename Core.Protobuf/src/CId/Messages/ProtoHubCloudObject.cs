/*
 * One stored object, used as a list element of the get-all response: a key, a required version,
 * raw data and a required type, with no payload type of its own.
 */
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoHubCloudObject : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"key")]
        public string Key { get; set; }

        [ProtoMember(2, Name = @"version", IsRequired = true)]
        public long Version { get; set; }

        [ProtoMember(3, Name = @"data")]
        public byte[] Data { get; set; }

        /// <summary>
        /// Starts as Watchlist and, being required, is written even if unchanged.
        /// </summary>
        [ProtoMember(4, Name = @"type", IsRequired = true)]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.Watchlist;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Data is not passed to the builder; only key, version and type are logged.
            builder
                .Property(Key, nameof(Key))
                .Property(Version, nameof(Version))
                .Property(Type, nameof(Type));
        }
    }
}
