/*
 * One rank record with an id, a name, two integer percentages and a volume. It has no payload type
 * of its own, and Log records only part of it.
 */
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    /// <summary>A rank of the partner programme: its share of the commission and the monthly volume it needs.</summary>
    [ProtoContract()]
    public partial class ProtoCIDPartnerRank : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"id")]
        public int Id { get; set; }

        [ProtoMember(2, Name = @"name")]
        public string Name { get; set; }

        /// <summary>
        /// Both percentages are plain ints, and no range check happens here.
        /// </summary>
        [ProtoMember(3, Name = @"parentPartnerPercentage")]
        public int ParentPartnerPercentage { get; set; }

        [ProtoMember(4, Name = @"brokerPercentage")]
        public int BrokerPercentage { get; set; }

        [ProtoMember(5, Name = @"volume")]
        public double Volume { get; set; }

        /// <summary>
        /// Logs Id, Name and Volume; the two percentages are not written to the log.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Id, nameof(Id))
                .Property(Name, nameof(Name))
                .Property(Volume, nameof(Volume));
        }
    }
}
