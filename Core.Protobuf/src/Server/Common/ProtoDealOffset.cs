/*
 * Holds a deal id, volume, execution time and price as a nested protobuf-net message; it is the
 * item type of both lists in ProtoDealOffsetListRes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoDealOffset : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        [ProtoMember(2, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        /// <summary>
        /// Not required and without a nullable backing field, so on read a zero time cannot be told
        /// apart from a missing one.
        /// </summary>
        [ProtoMember(3, Name = @"executionTimestamp")]
        public long ExecutionTimestamp { get; set; }

        /// <summary>
        /// A double here, while ProtoDeal.ExecutionPrice is a long, so values need converting when
        /// moved between the two.
        /// </summary>
        [ProtoMember(4, Name = @"executionPrice")]
        public double ExecutionPrice { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DealId, nameof(DealId))
                .Property(Volume, nameof(Volume))
                .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
                .Property(ExecutionPrice, nameof(ExecutionPrice));
        }
    }
}
