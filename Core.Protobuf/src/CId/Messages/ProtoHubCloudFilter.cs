/*
 * Key and value string pair for nesting inside other messages; it has no payload type, does not
 * implement IHasPayloadType, and Log records both strings.
 */
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoHubCloudFilter : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Field 1; the serializer does not write null strings.
        /// </summary>
        [ProtoMember(1, Name = @"key")]
        public string Key { get; set; }

        [ProtoMember(2, Name = @"value")]
        public string Value { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Key, nameof(Key))
                .Property(Value, nameof(Value));
        }
    }
}
