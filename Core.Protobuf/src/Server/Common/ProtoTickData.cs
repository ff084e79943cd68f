/*
 * Holds one tick value with its Unix-millisecond timestamp, and both are always written. The
 * timestamp also serves as the id and, converted to UTC, as the creation stamp, so two ticks in
 * the same millisecond share an id.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Tick:{Tick};Timestamp:{Timestamp}")]
    public partial class ProtoTickData : IExtensible, ILoggableProtoObject, IId, IStampable<DateTime>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"tick", IsRequired = true)]
        public long Tick { get; set; }

        [ProtoMember(2, Name = @"timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        public long GetId() => Timestamp;

        /// <summary>
        /// A Timestamp of 1500 gives 1.5 seconds past the Unix epoch as a UTC DateTime. Values
        /// outside DateTimeOffset's range throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime GetCreationStamp() => DateTimeOffset.FromUnixTimeMilliseconds(Timestamp).UtcDateTime;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Tick, nameof(Tick))
                .TimestampProperty(Timestamp, nameof(Timestamp));
        }
    }
}
