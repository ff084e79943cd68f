/*
 * Protobuf-net record of trading figures for a symbol id and a date, each split into long and
 * short sides. The figures are positive and negative net profit, commission, winning and losing
 * trade counts with the largest of each, pips won, average duration and USD volume. Fields 1 to 22
 * are required longs and are always encoded. MoneyDigits is the only optional field and falls back
 * to 2. Log sends every value to the builder in name order and also passes whether MoneyDigits was
 * set explicitly.
 */
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AverageTradeDurationLong:{AverageTradeDurationLong};AverageTradeDurationShort:{AverageTradeDurationShort};CommissionLong:{CommissionLong};CommissionShort:{CommissionShort};Date:{Date};LargestLosingTradeLong:{LargestLosingTradeLong};LargestLosingTradeShort:{LargestLosingTradeShort};LargestWinningTradeLong:{LargestWinningTradeLong};LargestWinningTradeShort:{LargestWinningTradeShort};LosingTradesLong:{LosingTradesLong};LosingTradesShort:{LosingTradesShort};MoneyDigits:{MoneyDigits};NegativeNetProfitLong:{NegativeNetProfitLong};NegativeNetProfitShort:{NegativeNetProfitShort};PositiveNetProfitLong:{PositiveNetProfitLong};PositiveNetProfitShort:{PositiveNetProfitShort};SymbolId:{SymbolId};TotalPipsWonLong:{TotalPipsWonLong};TotalPipsWonShort:{TotalPipsWonShort};UsdVolumeTradedLong:{UsdVolumeTradedLong};UsdVolumeTradedShort:{UsdVolumeTradedShort};WinningTradesLong:{WinningTradesLong};WinningTradesShort:{WinningTradesShort}")]
    public partial class ProtoJMTraderStatistics : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Unknown wire fields are stored here and written back on re-encode, so field numbers this
        /// class does not know survive a pass through it.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so an unset property encodes as 0, exactly like an explicit 0.
        /// </summary>
        [ProtoMember(1, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(2, Name = @"date", IsRequired = true)]
        public long Date { get; set; }

        /// <summary>
        /// Each side gets a separate positive total and negative total in fields 3 to 6. These are
        /// independent longs, and nothing here keeps them consistent with each other.
        /// </summary>
        [ProtoMember(3, Name = @"positiveNetProfitLong", IsRequired = true)]
        public long PositiveNetProfitLong { get; set; }

        [ProtoMember(4, Name = @"negativeNetProfitLong", IsRequired = true)]
        public long NegativeNetProfitLong { get; set; }

        [ProtoMember(5, Name = @"positiveNetProfitShort", IsRequired = true)]
        public long PositiveNetProfitShort { get; set; }

        [ProtoMember(6, Name = @"negativeNetProfitShort", IsRequired = true)]
        public long NegativeNetProfitShort { get; set; }

        [ProtoMember(7, Name = @"commissionLong", IsRequired = true)]
        public long CommissionLong { get; set; }

        [ProtoMember(8, Name = @"commissionShort", IsRequired = true)]
        public long CommissionShort { get; set; }

        /// <summary>
        /// Counts and extremes are paired per side. Fields 9 to 12 hold the winning count and
        /// largest winning trade, and fields 13 to 16 hold the losing count and largest losing
        /// trade.
        /// </summary>
        [ProtoMember(9, Name = @"winningTradesLong", IsRequired = true)]
        public long WinningTradesLong { get; set; }

        [ProtoMember(10, Name = @"winningTradesShort", IsRequired = true)]
        public long WinningTradesShort { get; set; }

        [ProtoMember(11, Name = @"largestWinningTradeLong", IsRequired = true)]
        public long LargestWinningTradeLong { get; set; }

        [ProtoMember(12, Name = @"largestWinningTradeShort", IsRequired = true)]
        public long LargestWinningTradeShort { get; set; }

        [ProtoMember(13, Name = @"losingTradesLong", IsRequired = true)]
        public long LosingTradesLong { get; set; }

        [ProtoMember(14, Name = @"losingTradesShort", IsRequired = true)]
        public long LosingTradesShort { get; set; }

        [ProtoMember(15, Name = @"largestLosingTradeLong", IsRequired = true)]
        public long LargestLosingTradeLong { get; set; }

        [ProtoMember(16, Name = @"largestLosingTradeShort", IsRequired = true)]
        public long LargestLosingTradeShort { get; set; }

        /// <summary>
        /// Pips, average duration and USD volume in fields 17 to 22 follow the same long-then-short
        /// order as the earlier pairs.
        /// </summary>
        [ProtoMember(17, Name = @"totalPipsWonLong", IsRequired = true)]
        public long TotalPipsWonLong { get; set; }

        [ProtoMember(18, Name = @"totalPipsWonShort", IsRequired = true)]
        public long TotalPipsWonShort { get; set; }

        [ProtoMember(19, Name = @"averageTradeDurationLong", IsRequired = true)]
        public long AverageTradeDurationLong { get; set; }

        [ProtoMember(20, Name = @"averageTradeDurationShort", IsRequired = true)]
        public long AverageTradeDurationShort { get; set; }

        [ProtoMember(21, Name = @"usdVolumeTradedLong", IsRequired = true)]
        public long UsdVolumeTradedLong { get; set; }

        [ProtoMember(22, Name = @"usdVolumeTradedShort", IsRequired = true)]
        public long UsdVolumeTradedShort { get; set; }

        /// <summary>
        /// Optional with a fallback of 2. The getter returns 2 when the backing field is null, and
        /// DefaultValue(2) matches that fallback.
        /// </summary>
        [ProtoMember(23, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        /// <summary>
        /// Tracks presence, not value. A decoded message without field 23 reads MoneyDigits as 2
        /// with this returning false. Assigning 2 explicitly keeps the value 2 but makes this true,
        /// so field 23 is then written.
        /// </summary>
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        /// <summary>
        /// Sets the backing field to null, so the getter returns 2 again and field 23 is dropped
        /// from the next encode.
        /// </summary>
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Passes all 23 values in name order. The MoneyDigits call also hands over
        /// ShouldSerializeMoneyDigits, so the builder receives whether the value was assigned or is
        /// only the fallback.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AverageTradeDurationLong, nameof(AverageTradeDurationLong))
                .Property(AverageTradeDurationShort, nameof(AverageTradeDurationShort))
                .Property(CommissionLong, nameof(CommissionLong))
                .Property(CommissionShort, nameof(CommissionShort))
                .Property(Date, nameof(Date))
                .Property(LargestLosingTradeLong, nameof(LargestLosingTradeLong))
                .Property(LargestLosingTradeShort, nameof(LargestLosingTradeShort))
                .Property(LargestWinningTradeLong, nameof(LargestWinningTradeLong))
                .Property(LargestWinningTradeShort, nameof(LargestWinningTradeShort))
                .Property(LosingTradesLong, nameof(LosingTradesLong))
                .Property(LosingTradesShort, nameof(LosingTradesShort))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(NegativeNetProfitLong, nameof(NegativeNetProfitLong))
                .Property(NegativeNetProfitShort, nameof(NegativeNetProfitShort))
                .Property(PositiveNetProfitLong, nameof(PositiveNetProfitLong))
                .Property(PositiveNetProfitShort, nameof(PositiveNetProfitShort))
                .Property(SymbolId, nameof(SymbolId))
                .Property(TotalPipsWonLong, nameof(TotalPipsWonLong))
                .Property(TotalPipsWonShort, nameof(TotalPipsWonShort))
                .Property(UsdVolumeTradedLong, nameof(UsdVolumeTradedLong))
                .Property(UsdVolumeTradedShort, nameof(UsdVolumeTradedShort))
                .Property(WinningTradesLong, nameof(WinningTradesLong))
                .Property(WinningTradesShort, nameof(WinningTradesShort));
        }
    }
}
