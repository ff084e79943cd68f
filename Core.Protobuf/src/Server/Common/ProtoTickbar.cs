/*
 * Describes one bar of a tickbar series: an unsigned low, unsigned open, high and close deltas, a
 * double creation timestamp and an optional volume. Every field except volume is required and
 * always written, and both the debugger view and the log show every field.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("CreateTimestamp:{CreateTimestamp};DeltaClose:{DeltaClose};DeltaHigh:{DeltaHigh};DeltaOpen:{DeltaOpen};Low:{Low};Volume:{Volume}")]
    public partial class ProtoTickbar : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unsigned, like the three delta fields, so none of them can hold a negative value.
        /// </summary>
        [ProtoMember(1, Name = @"low", IsRequired = true)]
        public ulong Low { get; set; }

        [ProtoMember(2, Name = @"deltaClose", IsRequired = true)]
        public ulong DeltaClose { get; set; }

        /// <summary>
        /// Optional. The nullable backing separates unset from 0, yet the getter still returns 0
        /// when unset. ShouldSerializeVolume both gates writing and is passed to the logger as the
        /// presence flag.
        /// </summary>
        [ProtoMember(3, Name = @"volume")]
        public long Volume { get => __pbn__Volume.GetValueOrDefault(); set => __pbn__Volume = value; }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;
        private long? __pbn__Volume;

        /// <summary>
        /// Held as a double, unlike the long millisecond timestamp in ProtoTickData, and required,
        /// so it is written even at 0.
        /// </summary>
        [ProtoMember(4, Name = @"createTimestamp", IsRequired = true)]
        public double CreateTimestamp { get; set; }

        [ProtoMember(5, Name = @"deltaOpen", IsRequired = true)]
        public ulong DeltaOpen { get; set; }

        [ProtoMember(6, Name = @"deltaHigh", IsRequired = true)]
        public ulong DeltaHigh { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(CreateTimestamp, nameof(CreateTimestamp))
                .Property(DeltaClose, nameof(DeltaClose))
                .Property(DeltaHigh, nameof(DeltaHigh))
                .Property(DeltaOpen, nameof(DeltaOpen))
                .Property(Low, nameof(Low))
                .Property(Volume, ShouldSerializeVolume(), nameof(Volume));
        }
    }
}
