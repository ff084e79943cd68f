/*
 * Describes one position as a protobuf-net message. Fields tagged required are always written,
 * zero included, while Profit, NetProfit, MoneyDigits, Symbol and DepositCurrency are written only
 * when their backing value is non-null. Optional numbers keep a nullable backing field, so the
 * ShouldSerialize methods tell an unset value from an explicit zero, and Log hands those same
 * flags to the log builder. DebuggerDisplay shows the same fields in the debugger.
 */
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Commission:{Commission};DepositCurrency:{DepositCurrency};EntryPrice:{EntryPrice};IntroducingBrokerCommission:{IntroducingBrokerCommission};LastUpdateTimestamp:{LastUpdateTimestamp};MirroringCommission:{MirroringCommission};MoneyDigits:{MoneyDigits};NetProfit:{NetProfit};OpenTimestamp:{OpenTimestamp};PositionId:{PositionId};Profit:{Profit};Swap:{Swap};Symbol:{Symbol};TradeSide:{TradeSide};Volume:{Volume}")]
    public partial class ProtoCHPosition : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so protobuf-net writes it even when it still holds 0.
        /// </summary>
        [ProtoMember(1, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        [ProtoMember(2, Name = @"symbol")]
        public ProtoCHSymbol Symbol { get; set; }
        /// <summary>
        /// Symbol and DepositCurrency have no nullable wrapper; a null reference itself marks the
        /// field as absent.
        /// </summary>
        public bool ShouldSerializeSymbol() => Symbol != null;
        public void ResetSymbol() => Symbol = null;

        /// <summary>
        /// Starts as Buy on a new instance, and because the field is required that value is written
        /// even if nothing ever assigns it.
        /// </summary>
        [ProtoMember(3, Name = @"tradeSide", IsRequired = true)]
        public ProtoCMTradeSide TradeSide { get; set; } = ProtoCMTradeSide.Buy;

        [ProtoMember(4, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(5, Name = @"entryPrice", IsRequired = true)]
        public long EntryPrice { get; set; }

        /// <summary>
        /// Unset reads as 0 through GetValueOrDefault. For example, assigning 0 makes
        /// ShouldSerializeProfit true and field 6 is written, while ResetProfit still reads 0 but
        /// leaves the field out.
        /// </summary>
        [ProtoMember(6, Name = @"profit")]
        public long Profit { get => __pbn__Profit.GetValueOrDefault(); set => __pbn__Profit = value; }
        public bool ShouldSerializeProfit() => __pbn__Profit != null;
        public void ResetProfit() => __pbn__Profit = null;
        private long? __pbn__Profit;

        [ProtoMember(7, Name = @"netProfit")]
        public long NetProfit { get => __pbn__NetProfit.GetValueOrDefault(); set => __pbn__NetProfit = value; }
        public bool ShouldSerializeNetProfit() => __pbn__NetProfit != null;
        public void ResetNetProfit() => __pbn__NetProfit = null;
        private long? __pbn__NetProfit;

        [ProtoMember(8, Name = @"swap", IsRequired = true)]
        public long Swap { get; set; }

        [ProtoMember(9, Name = @"commission", IsRequired = true)]
        public long Commission { get; set; }

        [ProtoMember(10, Name = @"mirroringCommission", IsRequired = true)]
        public long MirroringCommission { get; set; }

        [ProtoMember(11, Name = @"introducingBrokerCommission", IsRequired = true)]
        public long IntroducingBrokerCommission { get; set; }

        [ProtoMember(12, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        public bool ShouldSerializeDepositCurrency() => DepositCurrency != null;
        public void ResetDepositCurrency() => DepositCurrency = null;

        /// <summary>
        /// An unset value reads as 2 from the getter; assigning 0 is kept and written, because
        /// ShouldSerializeMoneyDigits checks only for null.
        /// </summary>
        [ProtoMember(13, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        [ProtoMember(14, Name = @"openTimestamp", IsRequired = true)]
        public long OpenTimestamp { get; set; }

        [ProtoMember(15, Name = @"lastUpdateTimestamp", IsRequired = true)]
        public long LastUpdateTimestamp { get; set; }

        /// <summary>
        /// Logs every field in name order. Optional numbers pass their ShouldSerialize flag along
        /// with the value, and the two timestamps go through TimestampProperty rather than
        /// Property.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Commission, nameof(Commission))
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(EntryPrice, nameof(EntryPrice))
                .Property(IntroducingBrokerCommission, nameof(IntroducingBrokerCommission))
                .TimestampProperty(LastUpdateTimestamp, nameof(LastUpdateTimestamp))
                .Property(MirroringCommission, nameof(MirroringCommission))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(NetProfit, ShouldSerializeNetProfit(), nameof(NetProfit))
                .TimestampProperty(OpenTimestamp, nameof(OpenTimestamp))
                .Property(PositionId, nameof(PositionId))
                .Property(Profit, ShouldSerializeProfit(), nameof(Profit))
                .Property(Swap, nameof(Swap))
                .Property(Symbol, nameof(Symbol))
                .Property(TradeSide, nameof(TradeSide))
                .Property(Volume, nameof(Volume));
        }
    }
}
