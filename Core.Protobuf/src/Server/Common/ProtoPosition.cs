/*
 * Describes one trading position as a protobuf-net contract; ProtoReconcileRes carries these in
 * its Position list. Fields 1 to 9 are required and always written. Fields 10 to 21 are optional,
 * each backed by a nullable field or a nullable string, so an unset value stays off the wire while
 * its getter still returns 0, false or an enum fallback. The explicit Log method hands every field
 * to an IProtoLogBuilder and passes presence flags for the optional numeric ones.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoPosition : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from input that this contract does not declare, so they survive a read
        /// and rewrite; protobuf-net creates the object when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Starts as Buy rather than the enum's zero value; it is required, so it is always
        /// written.
        /// </summary>
        [ProtoMember(3, Name = @"tradeSide", IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.Buy;

        [ProtoMember(4, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(5, Name = @"price", IsRequired = true)]
        public long Price { get; set; }

        /// <summary>
        /// Starts as Open because ProtoPositionStatus numbers from 1, so its zero value would name
        /// no member; it is required, so it is always written.
        /// </summary>
        [ProtoMember(6, Name = @"positionStatus", IsRequired = true)]
        public ProtoPositionStatus PositionStatus { get; set; } = ProtoPositionStatus.Open;

        [ProtoMember(7, Name = @"swap", IsRequired = true)]
        public long Swap { get; set; }

        [ProtoMember(8, Name = @"commission", IsRequired = true)]
        public long Commission { get; set; }

        [ProtoMember(9, Name = @"openTimestamp", IsRequired = true)]
        public long OpenTimestamp { get; set; }

        /// <summary>
        /// Optional field pattern, repeated below: the getter returns 0 when unset,
        /// ShouldSerializeCloseTimestamp tells protobuf-net whether to write it, and
        /// ResetCloseTimestamp clears it. Setting CloseTimestamp = 0 still marks it present and
        /// writes 0, while after a reset the getter reads 0 and nothing is written.
        /// </summary>
        [ProtoMember(10, Name = @"closeTimestamp")]
        public long CloseTimestamp { get => __pbn__CloseTimestamp.GetValueOrDefault(); set => __pbn__CloseTimestamp = value; }
        public bool ShouldSerializeCloseTimestamp() => __pbn__CloseTimestamp != null;
        public void ResetCloseTimestamp() => __pbn__CloseTimestamp = null;
        private long? __pbn__CloseTimestamp;

        [ProtoMember(11, Name = @"stopLoss")]
        public long StopLoss { get => __pbn__StopLoss.GetValueOrDefault(); set => __pbn__StopLoss = value; }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;
        private long? __pbn__StopLoss;

        [ProtoMember(12, Name = @"takeProfit")]
        public long TakeProfit { get => __pbn__TakeProfit.GetValueOrDefault(); set => __pbn__TakeProfit = value; }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;
        private long? __pbn__TakeProfit;

        [ProtoMember(13, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss { get => __pbn__TrailingStopLoss.GetValueOrDefault(); set => __pbn__TrailingStopLoss = value; }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
        private bool? __pbn__TrailingStopLoss;

        [ProtoMember(14, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss { get => __pbn__GuaranteedStopLoss.GetValueOrDefault(); set => __pbn__GuaranteedStopLoss = value; }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
        private bool? __pbn__GuaranteedStopLoss;

        /// <summary>
        /// Unset reads as Trade, the first member, instead of the enum's zero value; only an
        /// explicit set, even to Trade, puts the field on the wire.
        /// </summary>
        [ProtoMember(15, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod { get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.Trade; set => __pbn__StopLossTriggerMethod = value; }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

        [ProtoMember(16, Name = @"usedMargin")]
        public long UsedMargin { get => __pbn__UsedMargin.GetValueOrDefault(); set => __pbn__UsedMargin = value; }
        public bool ShouldSerializeUsedMargin() => __pbn__UsedMargin != null;
        public void ResetUsedMargin() => __pbn__UsedMargin = null;
        private long? __pbn__UsedMargin;

        [ProtoMember(17, Name = @"stake")]
        public long Stake { get => __pbn__Stake.GetValueOrDefault(); set => __pbn__Stake = value; }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        /// <summary>
        /// String fields use the value itself for presence: only null is left out, and ResetLabel
        /// sets it back to null.
        /// </summary>
        [ProtoMember(18, Name = @"label")]
        public string Label { get; set; }
        public bool ShouldSerializeLabel() => Label != null;
        public void ResetLabel() => Label = null;

        [ProtoMember(19, Name = @"comment")]
        public string Comment { get; set; }
        public bool ShouldSerializeComment() => Comment != null;
        public void ResetComment() => Comment = null;

        [ProtoMember(20, Name = @"channel")]
        public string Channel { get; set; }
        public bool ShouldSerializeChannel() => Channel != null;
        public void ResetChannel() => Channel = null;

        [ProtoMember(21, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault(); set => __pbn__UtcLastUpdateTimestamp = value; }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        /// <summary>
        /// Required fields go in with just their name. Optional numeric fields also pass their
        /// ShouldSerialize result, since their getters alone cannot tell 0 or false from unset.
        /// Strings go without a flag, because null already marks them absent. Timestamps go through
        /// TimestampProperty rather than Property.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PositionId, nameof(PositionId))
                .Property(SymbolId, nameof(SymbolId))
                .Property(TradeSide, nameof(TradeSide))
                .Property(Volume, nameof(Volume))
                .Property(Price, nameof(Price))
                .Property(PositionStatus, nameof(PositionStatus))
                .Property(Swap, nameof(Swap))
                .Property(Commission, nameof(Commission))
                .TimestampProperty(OpenTimestamp, nameof(OpenTimestamp))
                .TimestampProperty(CloseTimestamp, ShouldSerializeCloseTimestamp(), nameof(CloseTimestamp))
                .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
                .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
                .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss))
                .Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), nameof(GuaranteedStopLoss))
                .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
                .Property(UsedMargin, ShouldSerializeUsedMargin(), nameof(UsedMargin))
                .Property(Stake, ShouldSerializeStake(), nameof(Stake))
                .Property(Label, nameof(Label))
                .Property(Comment, nameof(Comment))
                .Property(Channel, nameof(Channel))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
