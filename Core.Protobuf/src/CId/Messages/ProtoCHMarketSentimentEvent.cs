/*
 * Defines an event reporting, for one symbol name, the buy and sell percentages as doubles, under
 * a payload type that defaults to PROTO_CH_MARKET_SENTIMENT_EVENT. None of the fields is required,
 * so null names and zero percentages fall back to defaults on the wire, and the log lists all
 * three values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCHMarketSentimentEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_MARKET_SENTIMENT_EVENT)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_MARKET_SENTIMENT_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolName")]
        public string SymbolName { get; set; }
        /// <summary>
        /// A null name leaves field 2 out; ResetSymbolName restores that state.
        /// </summary>
        public bool ShouldSerializeSymbolName() => SymbolName != null;
        public void ResetSymbolName() => SymbolName = null;

        /// <summary>
        /// The buy and sell shares of the traders' open volume in the symbol, in percent (0 to 100); both 0 while
        /// nobody holds a position in it.
        /// </summary>
        [ProtoMember(3, Name = @"buyPercentage")]
        public double BuyPercentage { get; set; }

        /// <summary>
        /// Without IsRequired, protobuf-net treats 0 as the implicit default and omits the field.
        /// For a symbol nobody holds, both 0.0 percentages are left out and read back as 0.0, while
        /// values such as 62.5 and 37.5 are written as fields 3 and 4.
        /// </summary>
        [ProtoMember(4, Name = @"sellPercentage")]
        public double SellPercentage { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // The log chains the symbol first and then both percentages in field order.
            builder
                .Property(SymbolName, nameof(SymbolName))
                .Property(BuyPercentage, nameof(BuyPercentage))
                .Property(SellPercentage, nameof(SellPercentage));
        }
        /// <summary>
        /// The event enum constant reaches IHasPayloadType consumers as its numeric value.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
