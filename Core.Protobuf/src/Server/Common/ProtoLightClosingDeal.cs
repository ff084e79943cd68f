/*
 * Holds a deal id, a millisecond execution timestamp and an optional full ProtoDeal. It exposes
 * the id and the time through IId and IStampable<DateTime>, and it logs all three.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("DealId:{DealId};ExecutionTimestamp:{ExecutionTimestamp}")]
    public partial class ProtoLightClosingDeal : IExtensible, ILoggableProtoObject, IId, IStampable<DateTime>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        [ProtoMember(2, Name = @"executionTimestamp", IsRequired = true)]
        public long ExecutionTimestamp { get; set; }

        /// <summary>
        /// Optional, so it stays null after reading a message that lacks tag 3.
        /// </summary>
        [ProtoMember(3, Name = @"deal")]
        public ProtoDeal Deal { get; set; }

        public long GetId() => DealId;

        /// <summary>
        /// Turns milliseconds back into a UTC DateTime. For example, 1500 gives 1.5 seconds after
        /// the Unix epoch, with Kind Utc. Values outside the DateTimeOffset range throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DateTime GetCreationStamp() => DateTimeOffset.FromUnixTimeMilliseconds(ExecutionTimestamp).UtcDateTime;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DealId, nameof(DealId))
                .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
                .Property(Deal, nameof(Deal));
        }
    }
}
