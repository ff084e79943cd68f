/*
 * Describes one bar as seven integer fields that protobuf-net reads and writes under tags 1 to 7.
 * Six of them are required and so are always written, while the last-update timestamp is optional.
 * The code only stores and logs these numbers and does no arithmetic between the low value and the
 * delta fields. Logging and the debugger display list the properties alphabetically, not in tag
 * order.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("DeltaClose:{DeltaClose};DeltaHigh:{DeltaHigh};DeltaOpen:{DeltaOpen};Low:{Low};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp};UtcTimestampInMinutes:{UtcTimestampInMinutes};Volume:{Volume}")]
    public partial class ProtoTrendbar : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"utcTimestampInMinutes", IsRequired = true)]
        public long UtcTimestampInMinutes { get; set; }

        [ProtoMember(2, Name = @"low", IsRequired = true)]
        public long Low { get; set; }

        [ProtoMember(3, Name = @"deltaOpen", IsRequired = true)]
        public long DeltaOpen { get; set; }

        [ProtoMember(4, Name = @"deltaHigh", IsRequired = true)]
        public long DeltaHigh { get; set; }

        [ProtoMember(5, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        /// <summary>
        /// The getter returns 0 when the value is unset, through GetValueOrDefault. A caller must
        /// use ShouldSerializeUtcLastUpdateTimestamp to tell an explicit 0 from a missing value.
        /// </summary>
        [ProtoMember(6, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault(); set => __pbn__UtcLastUpdateTimestamp = value; }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        /// <summary>
        /// Unsigned, unlike the other fields, which are signed longs, so it cannot hold a negative
        /// value.
        /// </summary>
        [ProtoMember(7, Name = @"deltaClose", IsRequired = true)]
        public ulong DeltaClose { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // The presence flag is passed along with the timestamp, so the log builder learns
            // whether it was set and does not just see the 0 the getter returns when it is unset.
            builder
                .Property(DeltaClose, nameof(DeltaClose))
                .Property(DeltaHigh, nameof(DeltaHigh))
                .Property(DeltaOpen, nameof(DeltaOpen))
                .Property(Low, nameof(Low))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp))
                .Property(UtcTimestampInMinutes, nameof(UtcTimestampInMinutes))
                .Property(Volume, nameof(Volume));
        }
    }
}
