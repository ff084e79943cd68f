/*
 * Describes one deal: the symbol, deal and position ids, side, filled volume, lot size, prices,
 * timestamps and two status values, with an optional ProtoJMClosePositionDetail. Required fields
 * are always written, so the initialised enums go out as Filled, Buy and Filled when never
 * changed. Symbol, Channel and ClosePositionDetail are optional and written only when non-null.
 * Unlike the request and response messages, it has no payload type and no IHasPayloadType.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("BaseToUsdConversionRate:{BaseToUsdConversionRate};Channel:{Channel};ClosePositionDetail:{ClosePositionDetail};CreateTimestamp:{CreateTimestamp};DealId:{DealId};DealStatus:{DealStatus};ExecutionPrice:{ExecutionPrice};ExecutionTimestamp:{ExecutionTimestamp};FilledVolume:{FilledVolume};LotSize:{LotSize};PositionId:{PositionId};Status:{Status};Symbol:{Symbol};SymbolId:{SymbolId};TradeSide:{TradeSide}")]
    public partial class ProtoJMDeal : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Optional nested symbol that ShouldSerializeSymbol skips when null. The numeric SymbolId
        /// further down is required and always written.
        /// </summary>
        [ProtoMember(1, Name = @"symbol")]
        public ProtoCHSymbol Symbol { get; set; }
        public bool ShouldSerializeSymbol() => Symbol != null;
        public void ResetSymbol() => Symbol = null;

        [ProtoMember(2, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        [ProtoMember(3, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        /// <summary>
        /// ProtoJMDealStatus has no member for 0, so this initializer makes a new deal start at a
        /// named value instead of the enum default.
        /// </summary>
        [ProtoMember(4, Name = @"status", IsRequired = true)]
        public ProtoJMDealStatus Status { get; set; } = ProtoJMDealStatus.Filled;

        /// <summary>
        /// Initialised to Buy; being required, the side is written even when left at this starting
        /// value.
        /// </summary>
        [ProtoMember(5, Name = @"tradeSide", IsRequired = true)]
        public ProtoCMTradeSide TradeSide { get; set; } = ProtoCMTradeSide.Buy;

        [ProtoMember(6, Name = @"filledVolume", IsRequired = true)]
        public long FilledVolume { get; set; }

        [ProtoMember(7, Name = @"lotSize", IsRequired = true)]
        public long LotSize { get; set; }

        [ProtoMember(8, Name = @"baseToUsdConversionRate", IsRequired = true)]
        public double BaseToUsdConversionRate { get; set; }

        [ProtoMember(9, Name = @"executionPrice", IsRequired = true)]
        public double ExecutionPrice { get; set; }

        [ProtoMember(10, Name = @"channel")]
        public string Channel { get; set; }
        public bool ShouldSerializeChannel() => Channel != null;
        public void ResetChannel() => Channel = null;

        /// <summary>
        /// Null when absent; ShouldSerializeClosePositionDetail then leaves field 11 out entirely.
        /// </summary>
        [ProtoMember(11, Name = @"closePositionDetail")]
        public ProtoJMClosePositionDetail ClosePositionDetail { get; set; }
        public bool ShouldSerializeClosePositionDetail() => ClosePositionDetail != null;
        public void ResetClosePositionDetail() => ClosePositionDetail = null;

        /// <summary>
        /// Both timestamps are required longs and are logged with TimestampProperty rather than
        /// Property.
        /// </summary>
        [ProtoMember(12, Name = @"createTimestamp", IsRequired = true)]
        public long CreateTimestamp { get; set; }

        [ProtoMember(13, Name = @"executionTimestamp", IsRequired = true)]
        public long ExecutionTimestamp { get; set; }

        /// <summary>
        /// A second status field, of the shared ProtoDealStatus type. It is set and written
        /// independently of Status, and both start as Filled.
        /// </summary>
        [ProtoMember(14, Name = @"dealStatus", IsRequired = true)]
        public ProtoDealStatus DealStatus { get; set; } = ProtoDealStatus.Filled;

        [ProtoMember(15, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logs all fifteen fields in alphabetical order, passing the nested Symbol and
            // ClosePositionDetail objects as values.
            builder
                .Property(BaseToUsdConversionRate, nameof(BaseToUsdConversionRate))
                .Property(Channel, nameof(Channel))
                .Property(ClosePositionDetail, nameof(ClosePositionDetail))
                .TimestampProperty(CreateTimestamp, nameof(CreateTimestamp))
                .Property(DealId, nameof(DealId))
                .Property(DealStatus, nameof(DealStatus))
                .Property(ExecutionPrice, nameof(ExecutionPrice))
                .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
                .Property(FilledVolume, nameof(FilledVolume))
                .Property(LotSize, nameof(LotSize))
                .Property(PositionId, nameof(PositionId))
                .Property(Status, nameof(Status))
                .Property(Symbol, nameof(Symbol))
                .Property(SymbolId, nameof(SymbolId))
                .Property(TradeSide, nameof(TradeSide));
        }
    }
}
