/*
 * One point of a followers chart: a timestamp with live and demo follower counts in required
 * fields 1 to 3. It implements no IHasPayloadType, so it carries no type tag of its own, and
 * DebuggerDisplay shows all three values.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("DemoFollowersCount:{DemoFollowersCount};LiveFollowersCount:{LiveFollowersCount};Timestamp:{Timestamp}")]
    public partial class ProtoJMFollowersChart : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        /// <summary>
        /// 32-bit, unlike the 64-bit timestamp. Both counts are required and written even when 0.
        /// </summary>
        [ProtoMember(2, Name = @"liveFollowersCount", IsRequired = true)]
        public int LiveFollowersCount { get; set; }

        [ProtoMember(3, Name = @"demoFollowersCount", IsRequired = true)]
        public int DemoFollowersCount { get; set; }

        /// <summary>
        /// Counts go to the builder in name order. Timestamp uses TimestampProperty rather than
        /// Property.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DemoFollowersCount, nameof(DemoFollowersCount))
                .Property(LiveFollowersCount, nameof(LiveFollowersCount))
                .TimestampProperty(Timestamp, nameof(Timestamp));
        }
    }
}
