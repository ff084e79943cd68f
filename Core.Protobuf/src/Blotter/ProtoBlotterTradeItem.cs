/*
 * Represents one trading event of an account as a protobuf-net message. It holds the login, the
 * position, deal and order ids, symbol, side, volume with units, execution price, optional stop
 * loss and take profit, net profit, money digits, a closed-by-take-profit flag, an error code and
 * an optional stake. Four fields are required and always written, and the other plain fields drop
 * out when zero, false or null. StopLoss, TakeProfit and Stake use nullable backing fields with
 * ShouldSerialize methods, so they are written only after assignment, even when assigned zero.
 */
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    /// <summary>Payload of a trading event (order filled or rejected, position modified or closed) of one account.</summary>
    [ProtoContract()]
    public partial class ProtoBlotterTradeItem : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// PositionId is required while DealId and OrderId are not, so a zero deal or order id
        /// leaves no trace on the wire.
        /// </summary>
        [ProtoMember(2, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        [ProtoMember(3, Name = @"dealId")]
        public long DealId { get; set; }

        [ProtoMember(4, Name = @"orderId")]
        public long OrderId { get; set; }

        [ProtoMember(5, Name = @"symbolName")]
        public string SymbolName { get; set; }

        /// <summary>
        /// Being required, the trade side is always written, whatever its value.
        /// </summary>
        [ProtoMember(6, Name = @"tradeSide", IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set; }

        [ProtoMember(7, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(8, Name = @"measurementUnits")]
        public string MeasurementUnits { get; set; }

        /// <summary>
        /// A plain double, so a price of exactly 0.0 is not written and reads back as 0.0.
        /// </summary>
        [ProtoMember(9, Name = @"executionPrice")]
        public double ExecutionPrice { get; set; }

        /// <summary>
        /// An unset stop loss reads as 0.0 through GetValueOrDefault, and ShouldSerializeStopLoss
        /// tells an unset value apart from an assigned 0.0.
        /// </summary>
        [ProtoMember(10, Name = @"stopLoss")]
        public double StopLoss { get => __pbn__StopLoss.GetValueOrDefault(); set => __pbn__StopLoss = value; }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        private double? __pbn__StopLoss;

        [ProtoMember(11, Name = @"takeProfit")]
        public double TakeProfit { get => __pbn__TakeProfit.GetValueOrDefault(); set => __pbn__TakeProfit = value; }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        private double? __pbn__TakeProfit;

        [ProtoMember(12, Name = @"netProfit")]
        public long NetProfit { get; set; }

        /// <summary>
        /// Stays 2 when field 13 is missing on input.
        /// </summary>
        [ProtoMember(13, Name = @"moneyDigits")]
        public uint MoneyDigits { get; set; } = 2;

        [ProtoMember(14, Name = @"closedByTakeProfit")]
        public bool ClosedByTakeProfit { get; set; }

        [ProtoMember(15, Name = @"errorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// Uses the same optional pattern as StopLoss: a Stake explicitly set to 0 is written, and
        /// an unset one is not.
        /// </summary>
        [ProtoMember(16, Name = @"stake")]
        public long Stake { get => __pbn__Stake.GetValueOrDefault(); set => __pbn__Stake = value; }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        private long? __pbn__Stake;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // The three optional fields pass their ShouldSerialize result, so the builder learns
            // whether each value was set as well as the value itself.
            builder
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(PositionId, nameof(PositionId))
                .Property(DealId, nameof(DealId))
                .Property(OrderId, nameof(OrderId))
                .Property(SymbolName, nameof(SymbolName))
                .Property(TradeSide, nameof(TradeSide))
                .Property(Volume, nameof(Volume))
                .Property(MeasurementUnits, nameof(MeasurementUnits))
                .Property(ExecutionPrice, nameof(ExecutionPrice))
                .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
                .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
                .Property(NetProfit, nameof(NetProfit))
                .Property(MoneyDigits, nameof(MoneyDigits))
                .Property(ClosedByTakeProfit, nameof(ClosedByTakeProfit))
                .Property(ErrorCode, nameof(ErrorCode))
                .Property(Stake, ShouldSerializeStake(), nameof(Stake));
        }
    }
}
