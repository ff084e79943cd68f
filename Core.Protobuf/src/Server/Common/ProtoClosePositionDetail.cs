/*
 * Details of a closed position: entry price, gross profit, swap, commission and closed volume are
 * required longs, while balance, conversion rate, conversion fee and open time are optional. It
 * has no payload type, so it is embedded in other messages. Each optional value lives in a
 * nullable field, so its getter returns 0 when absent while ShouldSerialize reports presence, and
 * the log hook passes that flag for each.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoClosePositionDetail : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required fields are always written, so a 0 here cannot be told apart from a value the
        /// sender never set.
        /// </summary>
        [ProtoMember(1, Name = @"entryPrice", IsRequired = true)]
        public long EntryPrice { get; set; }

        [ProtoMember(2, Name = @"grossProfit", IsRequired = true)]
        public long GrossProfit { get; set; }

        [ProtoMember(3, Name = @"swap", IsRequired = true)]
        public long Swap { get; set; }

        [ProtoMember(4, Name = @"commission", IsRequired = true)]
        public long Commission { get; set; }

        [ProtoMember(5, Name = @"closedVolume", IsRequired = true)]
        public long ClosedVolume { get; set; }

        /// <summary>
        /// Balance is optional here, unlike the other amounts. Set it to 0 and it is still written,
        /// because presence comes from the nullable field rather than from the value.
        /// </summary>
        [ProtoMember(6, Name = @"balance")]
        public long Balance { get => __pbn__Balance.GetValueOrDefault(); set => __pbn__Balance = value; }
        public bool ShouldSerializeBalance() => __pbn__Balance != null;
        public void ResetBalance() => __pbn__Balance = null;
        private long? __pbn__Balance;

        /// <summary>
        /// A double, unlike the other amounts. Absent reads as 0.0, so check presence before using
        /// it as a multiplier.
        /// </summary>
        [ProtoMember(7, Name = @"quoteToDepositConversionRate")]
        public double QuoteToDepositConversionRate { get => __pbn__QuoteToDepositConversionRate.GetValueOrDefault(); set => __pbn__QuoteToDepositConversionRate = value; }
        public bool ShouldSerializeQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate != null;
        public void ResetQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate = null;
        private double? __pbn__QuoteToDepositConversionRate;

        [ProtoMember(8, Name = @"pnlConversionFee")]
        public long PnlConversionFee { get => __pbn__PnlConversionFee.GetValueOrDefault(); set => __pbn__PnlConversionFee = value; }
        public bool ShouldSerializePnlConversionFee() => __pbn__PnlConversionFee != null;
        public void ResetPnlConversionFee() => __pbn__PnlConversionFee = null;
        private long? __pbn__PnlConversionFee;

        /// <summary>
        /// Logged through TimestampProperty together with its presence flag, unlike the other
        /// optional longs, which go through Property.
        /// </summary>
        [ProtoMember(9, Name = @"positionOpenTimestamp")]
        public long PositionOpenTimestamp { get => __pbn__PositionOpenTimestamp.GetValueOrDefault(); set => __pbn__PositionOpenTimestamp = value; }
        public bool ShouldSerializePositionOpenTimestamp() => __pbn__PositionOpenTimestamp != null;
        public void ResetPositionOpenTimestamp() => __pbn__PositionOpenTimestamp = null;
        private long? __pbn__PositionOpenTimestamp;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(EntryPrice, nameof(EntryPrice))
                .Property(GrossProfit, nameof(GrossProfit))
                .Property(Swap, nameof(Swap))
                .Property(Commission, nameof(Commission))
                .Property(ClosedVolume, nameof(ClosedVolume))
                .Property(Balance, ShouldSerializeBalance(), nameof(Balance))
                .Property(QuoteToDepositConversionRate, ShouldSerializeQuoteToDepositConversionRate(), nameof(QuoteToDepositConversionRate))
                .Property(PnlConversionFee, ShouldSerializePnlConversionFee(), nameof(PnlConversionFee))
                .TimestampProperty(PositionOpenTimestamp, ShouldSerializePositionOpenTimestamp(), nameof(PositionOpenTimestamp));
        }
    }
}
