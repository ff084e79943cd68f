/*
 * A pair of required longs, timestamp and price, as a protobuf-net contract, so both are written
 * even when they are 0. The class has no payload type. Log passes the timestamp through
 * TimestampProperty and the price as a plain value.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Price:{Price};Timestamp:{Timestamp}")]
    public partial class ProtoRenkoBid : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        [ProtoMember(2, Name = @"price", IsRequired = true)]
        public long Price { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Price, nameof(Price))
                .TimestampProperty(Timestamp, nameof(Timestamp));
        }
    }
}
