/*
 * Describes one signal record for a symbol (its term, publish time, support and resistance levels,
 * pivot and story text) as a protobuf-net contract. Symbol is written only when non-null. Term is
 * required, so it is always written, and it starts from the short-term value rather than the
 * enum's zero. Only Symbol, Term, UtcPublishTimestamp and Pivot reach the log builder.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("Symbol:{Symbol};Term:{Term}")]
    public partial class ProtoCIDTradingCentral : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"symbol")]
        public string Symbol { get; set; }
        public bool ShouldSerializeSymbol() => Symbol != null;
        public void ResetSymbol() => Symbol = null;

        [ProtoMember(2, Name = @"term", IsRequired = true)]
        public ProtoCIDAnalyticalDataTargetTerm Term { get; set; } = ProtoCIDAnalyticalDataTargetTerm.CIdTcSignalTargetTermShort;

        [ProtoMember(3, Name = @"utcPublishTimestamp")]
        public long UtcPublishTimestamp { get; set; }

        /// <summary>
        /// Get-only lists created with the instance: deserialization appends to them in place, and
        /// callers fill them with Add rather than replacing them. An empty list writes nothing, and
        /// neither list is ever null.
        /// </summary>
        [ProtoMember(4, Name = @"resistance")]
        public System.Collections.Generic.List<double> Resistance { get; } = new System.Collections.Generic.List<double>();

        [ProtoMember(5, Name = @"support")]
        public System.Collections.Generic.List<double> Support { get; } = new System.Collections.Generic.List<double>();

        [ProtoMember(6, Name = @"pivot")]
        public double Pivot { get; set; }

        [ProtoMember(7, Name = @"storyTitle")]
        public string StoryTitle { get; set; }

        [ProtoMember(8, Name = @"storySummary")]
        public string StorySummary { get; set; }

        [ProtoMember(9, Name = @"storyDetails")]
        public string StoryDetails { get; set; }

        [ProtoMember(10, Name = @"imageUrl")]
        public string ImageUrl { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Symbol, nameof(Symbol))
                .Property(Term, nameof(Term))
                .TimestampProperty(UtcPublishTimestamp, nameof(UtcPublishTimestamp))
                .Property(Pivot, nameof(Pivot));
        }
    }
}
