/*
 * Carries one news or calendar event (identifiers, timing, numeric readings and descriptive text)
 * as a protobuf-net contract of fourteen numbered fields. Only Id, Currency, UtcTimestamp and Name
 * are handed to the log builder. No member has a ShouldSerialize method or an IsRequired flag, so
 * protobuf-net's default rules decide what is written: null strings and zero numbers, false
 * included, are left out.
 */
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    public partial class ProtoCIDNews : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"id")]
        public string Id { get; set; }

        [ProtoMember(2, Name = @"currency")]
        public string Currency { get; set; }

        [ProtoMember(3, Name = @"countryCode")]
        public string CountryCode { get; set; }

        [ProtoMember(4, Name = @"volatility")]
        public int Volatility { get; set; }

        /// <summary>
        /// Passed to TimestampProperty rather than Property when logging, so the builder receives
        /// it through its timestamp method instead of as a plain number.
        /// </summary>
        [ProtoMember(5, Name = @"utcTimestamp")]
        public long UtcTimestamp { get; set; }

        [ProtoMember(6, Name = @"name")]
        public string Name { get; set; }

        /// <summary>
        /// Nullable so that an absent reading differs from a reading of zero: Actual = null is not
        /// written, while Actual = 0 has a value and is.
        /// </summary>
        [ProtoMember(7, Name = @"actual")]
        public double? Actual { get; set; }

        [ProtoMember(8, Name = @"consensus")]
        public double? Consensus { get; set; }

        [ProtoMember(9, Name = @"previous")]
        public double? Previous { get; set; }

        [ProtoMember(10, Name = @"unit")]
        public string Unit { get; set; }

        [ProtoMember(11, Name = @"htmlDescription")]
        public string HtmlDescription { get; set; }

        [ProtoMember(12, Name = @"description")]
        public string Description { get; set; }

        [ProtoMember(13, Name = @"eventType")]
        public int EventType { get; set; }

        [ProtoMember(14, Name = @"isAllDay")]
        public bool IsAllDay { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Id, nameof(Id))
                .Property(Currency, nameof(Currency))
                .TimestampProperty(UtcTimestamp, nameof(UtcTimestamp))
                .Property(Name, nameof(Name));
        }
    }
}
