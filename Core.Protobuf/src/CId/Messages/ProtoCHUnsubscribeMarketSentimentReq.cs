/*
 * Cancels market-sentiment updates for the symbol named in field 2. It has the same layout as the
 * subscribe request: payload type in field 1, optional symbol in field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCHUnsubscribeMarketSentimentReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_UNSUBSCRIBE_MARKET_SENTIMENT_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_UNSUBSCRIBE_MARKET_SENTIMENT_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolName")]
        public string SymbolName { get; set; }
        /// <summary>
        /// Null skips field 2 entirely, and ResetSymbolName restores that state. The log builder
        /// receives whatever value is present, null included.
        /// </summary>
        public bool ShouldSerializeSymbolName() => SymbolName != null;
        public void ResetSymbolName() => SymbolName = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(SymbolName, nameof(SymbolName));
        }
        /// <summary>
        /// Numeric payload type read through the getter, so it is
        /// PROTO_CH_UNSUBSCRIBE_MARKET_SENTIMENT_REQ when never set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
