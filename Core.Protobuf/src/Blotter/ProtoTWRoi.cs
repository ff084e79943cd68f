/*
 * Pairs a timestamp with a value as a protobuf-net contract whose two fields are both required, so
 * zeros are still written. It is the element type of ProtoProviderItem.Roi, and it logs Timestamp
 * through TimestampProperty and Value through Property.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("Timestamp:{Timestamp};Value:{Value}")]
    public partial class ProtoTWRoi : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        [ProtoMember(2, Name = @"value", IsRequired = true)]
        public long Value { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .TimestampProperty(Timestamp, nameof(Timestamp))
                .Property(Value, nameof(Value));
        }
    }
}
