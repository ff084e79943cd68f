/*
 * Carries one deal as a protobuf-net message. Its required identifiers, side, volumes and two
 * timestamps are always written. Price, rates, commission, snapshot id, texts, close detail and
 * last-update time are optional and are written only once set. Each optional scalar keeps a
 * nullable backing field, so its getter returns 0 when unset while its ShouldSerialize method
 * still reports that nothing was assigned. The explicit Log implementation feeds every field to
 * the shared log builder and passes the set flag along with each optional scalar.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("DealStatus:{DealStatus};SymbolId:{SymbolId}")]
    public partial class ProtoDeal : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds wire fields that this class does not map, so protobuf-net can write them back on
        /// re-serialization; GetExtensionObject creates it only when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Defaults to Filled because ProtoDealStatus has no member with value 0. As a required
        /// field it is always written, so a new deal goes out as Filled unless changed.
        /// </summary>
        [ProtoMember(1, Name = @"dealStatus", IsRequired = true)]
        public ProtoDealStatus DealStatus { get; set; } = ProtoDealStatus.Filled;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(3, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        [ProtoMember(4, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; }

        [ProtoMember(5, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        /// <summary>
        /// Buy is the default, so a side that is never set is sent as Buy rather than left out.
        /// </summary>
        [ProtoMember(6, Name = @"tradeSide", IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.Buy;

        [ProtoMember(7, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(8, Name = @"filledVolume", IsRequired = true)]
        public long FilledVolume { get; set; }

        [ProtoMember(9, Name = @"createTimestamp", IsRequired = true)]
        public long CreateTimestamp { get; set; }

        [ProtoMember(10, Name = @"executionTimestamp", IsRequired = true)]
        public long ExecutionTimestamp { get; set; }

        /// <summary>
        /// The getter returns 0 while the backing field is null, and ShouldSerializeExecutionPrice
        /// is true only after a set. Assigning 0 therefore still writes the field, while a fresh
        /// deal leaves it out; ResetExecutionPrice makes it absent again.
        /// </summary>
        [ProtoMember(11, Name = @"executionPrice")]
        public long ExecutionPrice { get => __pbn__ExecutionPrice.GetValueOrDefault(); set => __pbn__ExecutionPrice = value; }
        public bool ShouldSerializeExecutionPrice() => __pbn__ExecutionPrice != null;
        public void ResetExecutionPrice() => __pbn__ExecutionPrice = null;
        private long? __pbn__ExecutionPrice;

        /// <summary>
        /// Same nullable pattern as ExecutionPrice: an unset rate reads as 0.0, and only
        /// ShouldSerializeBaseToUsdConversionRate tells it apart from a real zero.
        /// </summary>
        [ProtoMember(12, Name = @"baseToUsdConversionRate")]
        public double BaseToUsdConversionRate { get => __pbn__BaseToUsdConversionRate.GetValueOrDefault(); set => __pbn__BaseToUsdConversionRate = value; }
        public bool ShouldSerializeBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate != null;
        public void ResetBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate = null;
        private double? __pbn__BaseToUsdConversionRate;

        [ProtoMember(13, Name = @"commission")]
        public long Commission { get => __pbn__Commission.GetValueOrDefault(); set => __pbn__Commission = value; }
        public bool ShouldSerializeCommission() => __pbn__Commission != null;
        public void ResetCommission() => __pbn__Commission = null;
        private long? __pbn__Commission;

        [ProtoMember(14, Name = @"marginRate")]
        public double MarginRate { get => __pbn__MarginRate.GetValueOrDefault(); set => __pbn__MarginRate = value; }
        public bool ShouldSerializeMarginRate() => __pbn__MarginRate != null;
        public void ResetMarginRate() => __pbn__MarginRate = null;
        private double? __pbn__MarginRate;

        /// <summary>
        /// Presence is simply non-null. ResetClosePositionDetail drops the reference, and nothing
        /// is then written for it.
        /// </summary>
        [ProtoMember(15, Name = @"closePositionDetail")]
        public ProtoClosePositionDetail ClosePositionDetail { get; set; }
        public bool ShouldSerializeClosePositionDetail() => ClosePositionDetail != null;
        public void ResetClosePositionDetail() => ClosePositionDetail = null;

        [ProtoMember(16, Name = @"priceSnapshotId")]
        public long PriceSnapshotId { get => __pbn__PriceSnapshotId.GetValueOrDefault(); set => __pbn__PriceSnapshotId = value; }
        public bool ShouldSerializePriceSnapshotId() => __pbn__PriceSnapshotId != null;
        public void ResetPriceSnapshotId() => __pbn__PriceSnapshotId = null;
        private long? __pbn__PriceSnapshotId;

        /// <summary>
        /// Strings use null for absence: an empty string is still written, null is not.
        /// </summary>
        [ProtoMember(17, Name = @"label")]
        public string Label { get; set; }
        public bool ShouldSerializeLabel() => Label != null;
        public void ResetLabel() => Label = null;

        [ProtoMember(18, Name = @"comment")]
        public string Comment { get; set; }
        public bool ShouldSerializeComment() => Comment != null;
        public void ResetComment() => Comment = null;

        [ProtoMember(19, Name = @"channel")]
        public string Channel { get; set; }
        public bool ShouldSerializeChannel() => Channel != null;
        public void ResetChannel() => Channel = null;

        /// <summary>
        /// Optional timestamp in the nullable pattern; unlike the two required timestamps, it is
        /// logged with its set flag.
        /// </summary>
        [ProtoMember(20, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault(); set => __pbn__UtcLastUpdateTimestamp = value; }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        /// <summary>
        /// Required fields are logged unconditionally. The six optional scalars pass their
        /// ShouldSerialize result, and reference fields pass only their value.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DealStatus, nameof(DealStatus))
                .Property(SymbolId, nameof(SymbolId))
                .Property(DealId, nameof(DealId))
                .Property(OrderId, nameof(OrderId))
                .Property(PositionId, nameof(PositionId))
                .Property(TradeSide, nameof(TradeSide))
                .Property(Volume, nameof(Volume))
                .Property(FilledVolume, nameof(FilledVolume))
                .TimestampProperty(CreateTimestamp, nameof(CreateTimestamp))
                .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
                .Property(ExecutionPrice, ShouldSerializeExecutionPrice(), nameof(ExecutionPrice))
                .Property(BaseToUsdConversionRate, ShouldSerializeBaseToUsdConversionRate(), nameof(BaseToUsdConversionRate))
                .Property(Commission, ShouldSerializeCommission(), nameof(Commission))
                .Property(MarginRate, ShouldSerializeMarginRate(), nameof(MarginRate))
                .Property(ClosePositionDetail, nameof(ClosePositionDetail))
                .Property(PriceSnapshotId, ShouldSerializePriceSnapshotId(), nameof(PriceSnapshotId))
                .Property(Label, nameof(Label))
                .Property(Comment, nameof(Comment))
                .Property(Channel, nameof(Channel))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
