/*
 * Price alert record with an id, last-update timestamp, symbol, price, comparison condition, quote
 * type, show flag and optional message. Required members are always written, even at zero or
 * false, while the two strings are written only when non-null. Logging lists every member and
 * routes the timestamp through TimestampProperty.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AlertMessage:{AlertMessage};Condition:{Condition};Id:{Id};Price:{Price};QuoteType:{QuoteType};ShowAlert:{ShowAlert};SymbolName:{SymbolName};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp}")]
    public partial class ProtoCHPriceAlert : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Unknown wire fields kept across read and write.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so a zero timestamp is still written to the wire.
        /// </summary>
        [ProtoMember(1, Name = @"utcLastUpdateTimestamp", IsRequired = true)]
        public long UtcLastUpdateTimestamp { get; set; }

        [ProtoMember(2, Name = @"id", IsRequired = true)]
        public long Id { get; set; }

        [ProtoMember(3, Name = @"alertMessage")]
        public string AlertMessage { get; set; }
        /// <summary>
        /// A null message is omitted. Any other string, empty included, is written.
        /// </summary>
        public bool ShouldSerializeAlertMessage() => AlertMessage != null;
        public void ResetAlertMessage() => AlertMessage = null;

        /// <summary>
        /// Left unassigned, this reads as the enum's zero member, GreaterOrEqual.
        /// </summary>
        [ProtoMember(4, Name = @"condition", IsRequired = true)]
        public ProtoCHPriceAlertCondition Condition { get; set; }

        [ProtoMember(5, Name = @"symbolName")]
        public string SymbolName { get; set; }
        public bool ShouldSerializeSymbolName() => SymbolName != null;
        public void ResetSymbolName() => SymbolName = null;

        [ProtoMember(6, Name = @"price", IsRequired = true)]
        public double Price { get; set; }

        /// <summary>
        /// A new alert starts at Ask. Since the member is required, that value is written even if
        /// never changed.
        /// </summary>
        [ProtoMember(7, Name = @"quoteType", IsRequired = true)]
        public ProtoQuoteType QuoteType { get; set; } = ProtoQuoteType.Ask;

        [ProtoMember(8, Name = @"showAlert", IsRequired = true)]
        public bool ShowAlert { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AlertMessage, nameof(AlertMessage))
                .Property(Condition, nameof(Condition))
                .Property(Id, nameof(Id))
                .Property(Price, nameof(Price))
                .Property(QuoteType, nameof(QuoteType))
                .Property(ShowAlert, nameof(ShowAlert))
                .Property(SymbolName, nameof(SymbolName))
                .TimestampProperty(UtcLastUpdateTimestamp, nameof(UtcLastUpdateTimestamp));
        }
    }
}
