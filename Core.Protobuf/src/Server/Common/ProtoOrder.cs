/*
 * Describes an order. Its id, symbol, type, status, side, volume and open time are required, while
 * prices, extra timestamps, stop-loss and take-profit levels, flags and text fields are optional.
 * Each optional scalar keeps a nullable backing field, so its getter returns 0, false or Trade
 * while unset, and ShouldSerialize reports whether a value was assigned. protobuf-net consults
 * ShouldSerialize before writing, and Reset clears the field. Strings mark absence with null. Log
 * forwards each presence flag with its value and logs the three millisecond fields as timestamps.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoOrder : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps wire fields that this class does not know, so a read-then-write round trip does
        /// not lose them.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// OrderId and SymbolId are required, so they are written even when they are 0.
        /// </summary>
        [ProtoMember(1, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; }

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// The required enums start as Market, Accepted and Buy, so a new object carries those
        /// values until a caller or a reader changes them.
        /// </summary>
        [ProtoMember(3, Name = @"orderType", IsRequired = true)]
        public ProtoOrderType OrderType { get; set; } = ProtoOrderType.Market;

        [ProtoMember(4, Name = @"orderStatus", IsRequired = true)]
        public ProtoOrderStatus OrderStatus { get; set; } = ProtoOrderStatus.Accepted;

        [ProtoMember(5, Name = @"tradeSide", IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.Buy;

        /// <summary>
        /// The required total volume. ExecutedVolume below is optional and reads 0 until assigned.
        /// </summary>
        [ProtoMember(6, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        /// <summary>
        /// Worked case: a new object reads ExecutedVolume as 0, with ShouldSerializeExecutedVolume
        /// false. After ExecutedVolume = 0 it reads 0 and the flag is true. ResetExecutedVolume
        /// undoes that.
        /// </summary>
        [ProtoMember(7, Name = @"executedVolume")]
        public long ExecutedVolume { get => __pbn__ExecutedVolume.GetValueOrDefault(); set => __pbn__ExecutedVolume = value; }
        public bool ShouldSerializeExecutedVolume() => __pbn__ExecutedVolume != null;
        public void ResetExecutedVolume() => __pbn__ExecutedVolume = null;
        private long? __pbn__ExecutedVolume;

        /// <summary>
        /// LimitPrice, StopPrice and ExecutionPrice each track presence on their own. This class
        /// does not tie them to OrderType or OrderStatus.
        /// </summary>
        [ProtoMember(8, Name = @"limitPrice")]
        public long LimitPrice { get => __pbn__LimitPrice.GetValueOrDefault(); set => __pbn__LimitPrice = value; }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;
        private long? __pbn__LimitPrice;

        [ProtoMember(9, Name = @"stopPrice")]
        public long StopPrice { get => __pbn__StopPrice.GetValueOrDefault(); set => __pbn__StopPrice = value; }
        public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
        public void ResetStopPrice() => __pbn__StopPrice = null;
        private long? __pbn__StopPrice;

        /// <summary>
        /// A reading of 0 does not mean a price of 0 was set; check ShouldSerializeExecutionPrice.
        /// </summary>
        [ProtoMember(10, Name = @"executionPrice")]
        public long ExecutionPrice { get => __pbn__ExecutionPrice.GetValueOrDefault(); set => __pbn__ExecutionPrice = value; }
        public bool ShouldSerializeExecutionPrice() => __pbn__ExecutionPrice != null;
        public void ResetExecutionPrice() => __pbn__ExecutionPrice = null;
        private long? __pbn__ExecutionPrice;

        /// <summary>
        /// Optional and logged as a timestamp; it reads as 0 while unset.
        /// </summary>
        [ProtoMember(11, Name = @"expirationTimestamp")]
        public long ExpirationTimestamp { get => __pbn__ExpirationTimestamp.GetValueOrDefault(); set => __pbn__ExpirationTimestamp = value; }
        public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
        public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;
        private long? __pbn__ExpirationTimestamp;

        /// <summary>
        /// Required, unlike ExpirationTimestamp and UtcLastUpdateTimestamp, so it has no presence
        /// check and is always written.
        /// </summary>
        [ProtoMember(12, Name = @"openTimestamp", IsRequired = true)]
        public long OpenTimestamp { get; set; }

        /// <summary>
        /// An unset PositionId and an explicit 0 both read as 0; only ShouldSerializePositionId
        /// separates them.
        /// </summary>
        [ProtoMember(13, Name = @"positionId")]
        public long PositionId { get => __pbn__PositionId.GetValueOrDefault(); set => __pbn__PositionId = value; }
        public bool ShouldSerializePositionId() => __pbn__PositionId != null;
        public void ResetPositionId() => __pbn__PositionId = null;
        private long? __pbn__PositionId;

        /// <summary>
        /// The absolute and relative stop loss and take profit are four separate optional fields.
        /// Assigning one turns on only that field's ShouldSerialize.
        /// </summary>
        [ProtoMember(14, Name = @"stopLoss")]
        public long StopLoss { get => __pbn__StopLoss.GetValueOrDefault(); set => __pbn__StopLoss = value; }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;
        private long? __pbn__StopLoss;

        [ProtoMember(15, Name = @"takeProfit")]
        public long TakeProfit { get => __pbn__TakeProfit.GetValueOrDefault(); set => __pbn__TakeProfit = value; }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;
        private long? __pbn__TakeProfit;

        /// <summary>
        /// Relative values use the same nullable scheme, and this class does not check them against
        /// the absolute ones.
        /// </summary>
        [ProtoMember(16, Name = @"relativeStopLoss")]
        public long RelativeStopLoss { get => __pbn__RelativeStopLoss.GetValueOrDefault(); set => __pbn__RelativeStopLoss = value; }
        public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;
        public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;
        private long? __pbn__RelativeStopLoss;

        [ProtoMember(17, Name = @"relativeTakeProfit")]
        public long RelativeTakeProfit { get => __pbn__RelativeTakeProfit.GetValueOrDefault(); set => __pbn__RelativeTakeProfit = value; }
        public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;
        public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;
        private long? __pbn__RelativeTakeProfit;

        /// <summary>
        /// An int, unlike the long fields around it; it reads as 0 while unset.
        /// </summary>
        [ProtoMember(18, Name = @"slippageInPoints")]
        public int SlippageInPoints { get => __pbn__SlippageInPoints.GetValueOrDefault(); set => __pbn__SlippageInPoints = value; }
        public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
        public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;
        private int? __pbn__SlippageInPoints;

        /// <summary>
        /// This is tag 19 here, while ProtoNewOrderReq uses tag 9 for a member of the same name.
        /// Tag numbers belong to each message on its own.
        /// </summary>
        [ProtoMember(19, Name = @"stopTriggerMethod")]
        public ProtoOrderTriggerMethod StopTriggerMethod { get => __pbn__StopTriggerMethod ?? ProtoOrderTriggerMethod.Trade; set => __pbn__StopTriggerMethod = value; }
        public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;
        public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;
        private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;

        /// <summary>
        /// Explicitly assigning false makes ShouldSerializeTrailingStopLoss true, while an unset
        /// flag does not. Both read as false.
        /// </summary>
        [ProtoMember(20, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss { get => __pbn__TrailingStopLoss.GetValueOrDefault(); set => __pbn__TrailingStopLoss = value; }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
        private bool? __pbn__TrailingStopLoss;

        /// <summary>
        /// No rule in this class ties this flag to TrailingStopLoss.
        /// </summary>
        [ProtoMember(21, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss { get => __pbn__GuaranteedStopLoss.GetValueOrDefault(); set => __pbn__GuaranteedStopLoss = value; }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
        private bool? __pbn__GuaranteedStopLoss;

        /// <summary>
        /// Falls back to Trade while unset, and is tracked apart from StopTriggerMethod.
        /// </summary>
        [ProtoMember(22, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod { get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.Trade; set => __pbn__StopLossTriggerMethod = value; }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

        /// <summary>
        /// Null means absent, and ShouldSerializeLabel is true even for an empty string. Comment
        /// and Channel follow the same rule and are logged without a presence flag.
        /// </summary>
        [ProtoMember(23, Name = @"label")]
        public string Label { get; set; }
        public bool ShouldSerializeLabel() => Label != null;
        public void ResetLabel() => Label = null;

        [ProtoMember(24, Name = @"comment")]
        public string Comment { get; set; }
        public bool ShouldSerializeComment() => Comment != null;
        public void ResetComment() => Comment = null;

        [ProtoMember(25, Name = @"channel")]
        public string Channel { get; set; }
        public bool ShouldSerializeChannel() => Channel != null;
        public void ResetChannel() => Channel = null;

        /// <summary>
        /// This is the highest tag, 26. New members need unused numbers, because reusing or
        /// changing a tag breaks the reading of messages already stored or sent.
        /// </summary>
        [ProtoMember(26, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault(); set => __pbn__UtcLastUpdateTimestamp = value; }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        /// <summary>
        /// An explicit interface implementation, so it can only be called through
        /// ILoggableProtoObject.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logs in tag order. Optional scalars carry their ShouldSerialize result, so the
            // builder sees whether each fallback value was assigned. Required fields and strings
            // are passed with the value alone.
            builder
                .Property(OrderId, nameof(OrderId))
                .Property(SymbolId, nameof(SymbolId))
                .Property(OrderType, nameof(OrderType))
                .Property(OrderStatus, nameof(OrderStatus))
                .Property(TradeSide, nameof(TradeSide))
                .Property(Volume, nameof(Volume))
                .Property(ExecutedVolume, ShouldSerializeExecutedVolume(), nameof(ExecutedVolume))
                .Property(LimitPrice, ShouldSerializeLimitPrice(), nameof(LimitPrice))
                .Property(StopPrice, ShouldSerializeStopPrice(), nameof(StopPrice))
                .Property(ExecutionPrice, ShouldSerializeExecutionPrice(), nameof(ExecutionPrice))
                .TimestampProperty(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), nameof(ExpirationTimestamp))
                .TimestampProperty(OpenTimestamp, nameof(OpenTimestamp))
                .Property(PositionId, ShouldSerializePositionId(), nameof(PositionId))
                .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
                .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
                .Property(RelativeStopLoss, ShouldSerializeRelativeStopLoss(), nameof(RelativeStopLoss))
                .Property(RelativeTakeProfit, ShouldSerializeRelativeTakeProfit(), nameof(RelativeTakeProfit))
                .Property(SlippageInPoints, ShouldSerializeSlippageInPoints(), nameof(SlippageInPoints))
                .Property(StopTriggerMethod, ShouldSerializeStopTriggerMethod(), nameof(StopTriggerMethod))
                .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss))
                .Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), nameof(GuaranteedStopLoss))
                .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
                .Property(Label, nameof(Label))
                .Property(Comment, nameof(Comment))
                .Property(Channel, nameof(Channel))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
