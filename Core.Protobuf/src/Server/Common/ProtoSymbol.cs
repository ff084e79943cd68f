/*
 * Describes one symbol's full trading setup as a protobuf-net message. It has no payload type, so
 * it travels inside other messages such as ProtoSymbolByIdRes. Fields marked required are always
 * written, zero values included. Optional numbers use nullable backing fields, optional strings
 * and FuturesSettings use null, and repeated fields are get-only lists. Log walks every member,
 * passing presence flags for the nullable-backed ones.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Interfaces;

namespace Core.Protobuf.Server.Common
{
    // protobuf-net matches members by ProtoMember tag, not by declaration order. For example,
    // SymbolId is tag 22 even though it is declared mid-class. A tag already in use keeps its
    // meaning on the wire.
    [ProtoContract()]
    [DebuggerDisplay("AutochartistAlias:{AutochartistAlias};BbspAlias:{BbspAlias};CommissionType:{CommissionType};Description:{Description};Digits:{Digits};DistanceSetIn:{DistanceSetIn};EnableShortSelling:{EnableShortSelling};Enabled:{Enabled};Favorite:{Favorite};FuturesSettings:{FuturesSettings};GslCharge:{GslCharge};GslDistance:{GslDistance};GslScheduleId:{GslScheduleId};GuaranteedStopLoss:{GuaranteedStopLoss};Holiday:{Holiday};InternalAlias:{InternalAlias};LeverageId:{LeverageId};LotSize:{LotSize};LpEnabled:{LpEnabled};MaxVolume:{MaxVolume};MeasurementUnits:{MeasurementUnits};MinCommissionAsset:{MinCommissionAsset};MinCommissionType:{MinCommissionType};MinVolume:{MinVolume};Name:{Name};PipPosition:{PipPosition};PnlConversionFeeRate:{PnlConversionFeeRate};PreciseMinCommission:{PreciseMinCommission};PreciseTradingCommissionRate:{PreciseTradingCommissionRate};RolloverCommission:{RolloverCommission};RolloverCommission3Days:{RolloverCommission3Days};Schedule:{Schedule};ScheduleTimeZone:{ScheduleTimeZone};SkipRolloverDays:{SkipRolloverDays};SlDistance:{SlDistance};SortingNumber:{SortingNumber};StepVolume:{StepVolume};SwapCalculationType:{SwapCalculationType};SwapLong:{SwapLong};SwapRollover3Days:{SwapRollover3Days};SwapShort:{SwapShort};SymbolCategoryId:{SymbolCategoryId};SymbolId:{SymbolId};Tags:{Tags};TpDistance:{TpDistance};TradingCentralAlias:{TradingCentralAlias};TradingMode:{TradingMode};UnifiedSymbolId:{UnifiedSymbolId};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp}")]
    public partial class ProtoSymbol : IExtensible, ILoggableProtoObject, IProtoSymbol
    {
        // Keeps wire fields that match no member, created only on demand, so they can be re-sent
        // unchanged.
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        // IsRequired makes protobuf-net write this field on every serialize, so a value of 0 is
        // sent, not skipped.
        [ProtoMember(1, Name = @"minVolume", IsRequired = true)]
        public long MinVolume { get; set; }

        [ProtoMember(2, Name = @"maxVolume", IsRequired = true)]
        public long MaxVolume { get; set; }

        [ProtoMember(3, Name = @"lotSize", IsRequired = true)]
        public long LotSize { get; set; }

        // Presence is tracked by null. An empty string counts as present and is written.
        [ProtoMember(4, Name = @"name")]
        public string Name { get; set; }
        public bool ShouldSerializeName() => Name != null;
        public void ResetName() => Name = null;

        // Example: unset, StepVolume reads 0 and ShouldSerializeStepVolume() is false. Set to 0,
        // it reads 0 again but is written and logged as present.
        [ProtoMember(5, Name = @"stepVolume")]
        public long StepVolume { get => __pbn__StepVolume.GetValueOrDefault(); set => __pbn__StepVolume = value; }
        public bool ShouldSerializeStepVolume() => __pbn__StepVolume != null;
        public void ResetStepVolume() => __pbn__StepVolume = null;
        private long? __pbn__StepVolume;

        [ProtoMember(6, Name = @"swapLong", IsRequired = true)]
        public long SwapLong { get; set; }

        [ProtoMember(7, Name = @"swapShort", IsRequired = true)]
        public long SwapShort { get; set; }

        // The initializer makes a new instance start at NONE. Because the field is required, NONE
        // is sent unless it is changed.
        [ProtoMember(8, Name = @"swapRollover3Days", IsRequired = true)]
        public ProtoDayOfWeek SwapRollover3Days { get; set; } = ProtoDayOfWeek.NONE;

        // Starts at NONE, like SwapRollover3Days, and is always sent.
        [ProtoMember(9, Name = @"rolloverCommission3Days", IsRequired = true)]
        public ProtoDayOfWeek RolloverCommission3Days { get; set; } = ProtoDayOfWeek.NONE;

        [ProtoMember(10, Name = @"digits", IsRequired = true)]
        public int Digits { get; set; }

        [ProtoMember(11, Name = @"pipPosition", IsRequired = true)]
        public int PipPosition { get; set; }

        // New instances start at the unspecified value, which is written because the field is
        // required.
        [ProtoMember(12, Name = @"commissionType", IsRequired = true)]
        public ProtoCommissionType CommissionType { get; set; } = ProtoCommissionType.PROTO_COMMISSION_TYPE_UNSPECIFIED;

        [ProtoMember(13, Name = @"preciseTradingCommissionRate", IsRequired = true)]
        public long PreciseTradingCommissionRate { get; set; }

        // Required, so it is sent even at 0. Log formats it through TimestampProperty rather than
        // as a plain number.
        [ProtoMember(14, Name = @"utcLastUpdateTimestamp", IsRequired = true)]
        public long UtcLastUpdateTimestamp { get; set; }

        [ProtoMember(15, Name = @"scheduleTimeZone")]
        public string ScheduleTimeZone { get; set; }
        public bool ShouldSerializeScheduleTimeZone() => ScheduleTimeZone != null;
        public void ResetScheduleTimeZone() => ScheduleTimeZone = null;

        // Get-only, so a read appends ProtoInterval entries in wire order. An empty list sends
        // nothing.
        [ProtoMember(16, Name = @"schedule")]
        public List<ProtoInterval> Schedule { get; } = new List<ProtoInterval>();

        // An int, unlike most ids here. It is tracked through a nullable backing field, so an
        // unset value is not sent.
        [ProtoMember(17, Name = @"unifiedSymbolId")]
        public int UnifiedSymbolId { get => __pbn__UnifiedSymbolId.GetValueOrDefault(); set => __pbn__UnifiedSymbolId = value; }
        public bool ShouldSerializeUnifiedSymbolId() => __pbn__UnifiedSymbolId != null;
        public void ResetUnifiedSymbolId() => __pbn__UnifiedSymbolId = null;
        private int? __pbn__UnifiedSymbolId;

        [ProtoMember(18, Name = @"tradingCentralAlias")]
        public string TradingCentralAlias { get; set; }
        public bool ShouldSerializeTradingCentralAlias() => TradingCentralAlias != null;
        public void ResetTradingCentralAlias() => TradingCentralAlias = null;

        [ProtoMember(19, Name = @"autochartistAlias")]
        public string AutochartistAlias { get; set; }
        public bool ShouldSerializeAutochartistAlias() => AutochartistAlias != null;
        public void ResetAutochartistAlias() => AutochartistAlias = null;

        // Unset reads as 0 but is skipped on the wire. Log is told whether it was present.
        [ProtoMember(20, Name = @"pnlConversionFeeRate")]
        public long PnlConversionFeeRate { get => __pbn__PnlConversionFeeRate.GetValueOrDefault(); set => __pbn__PnlConversionFeeRate = value; }
        public bool ShouldSerializePnlConversionFeeRate() => __pbn__PnlConversionFeeRate != null;
        public void ResetPnlConversionFeeRate() => __pbn__PnlConversionFeeRate = null;
        private long? __pbn__PnlConversionFeeRate;

        // Appended to during deserialization. No entries means no field 21 on the wire.
        [ProtoMember(21, Name = @"holiday")]
        public List<ProtoHoliday> Holiday { get; } = new List<ProtoHoliday>();

        // The symbol's key, used by ProtoSymbolByIdReq and the quote subscriptions. It is
        // required, so 0 is sent if it was never assigned.
        [ProtoMember(22, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(23, Name = @"enabled", IsRequired = true)]
        public bool Enabled { get; set; }

        [ProtoMember(24, Name = @"description")]
        public string Description { get; set; }
        public bool ShouldSerializeDescription() => Description != null;
        public void ResetDescription() => Description = null;

        // Required, so a missing value goes out as 0.
        [ProtoMember(25, Name = @"sortingNumber", IsRequired = true)]
        public long SortingNumber { get; set; }

        [ProtoMember(26, Name = @"measurementUnits")]
        public string MeasurementUnits { get; set; }
        public bool ShouldSerializeMeasurementUnits() => MeasurementUnits != null;
        public void ResetMeasurementUnits() => MeasurementUnits = null;

        [ProtoMember(27, Name = @"preciseMinCommission", IsRequired = true)]
        public long PreciseMinCommission { get; set; }

        [ProtoMember(28, Name = @"minCommissionAsset")]
        public string MinCommissionAsset { get; set; }
        public bool ShouldSerializeMinCommissionAsset() => MinCommissionAsset != null;
        public void ResetMinCommissionAsset() => MinCommissionAsset = null;

        // Starts at Currency and is always written.
        [ProtoMember(29, Name = @"minCommissionType", IsRequired = true)]
        public ProtoMinCommissionType MinCommissionType { get; set; } = ProtoMinCommissionType.Currency;

        [ProtoMember(30, Name = @"favorite", IsRequired = true)]
        public bool Favorite { get; set; }

        [ProtoMember(31, Name = @"enableShortSelling", IsRequired = true)]
        public bool EnableShortSelling { get; set; }

        [ProtoMember(32, Name = @"tags")]
        public string Tags { get; set; }
        public bool ShouldSerializeTags() => Tags != null;
        public void ResetTags() => Tags = null;

        [ProtoMember(33, Name = @"internalAlias")]
        public string InternalAlias { get; set; }
        public bool ShouldSerializeInternalAlias() => InternalAlias != null;
        public void ResetInternalAlias() => InternalAlias = null;

        [ProtoMember(34, Name = @"lpEnabled", IsRequired = true)]
        public bool LpEnabled { get; set; }

        [ProtoMember(35, Name = @"rolloverCommission", IsRequired = true)]
        public long RolloverCommission { get; set; }

        // An int, required, so 0 is sent by default.
        [ProtoMember(36, Name = @"skipRolloverDays", IsRequired = true)]
        public int SkipRolloverDays { get; set; }

        // Nullable-backed, so LeverageId reads 0 when unset, but ShouldSerializeLeverageId tells
        // that case apart from an explicit 0.
        [ProtoMember(37, Name = @"leverageId")]
        public long LeverageId { get => __pbn__LeverageId.GetValueOrDefault(); set => __pbn__LeverageId = value; }
        public bool ShouldSerializeLeverageId() => __pbn__LeverageId != null;
        public void ResetLeverageId() => __pbn__LeverageId = null;
        private long? __pbn__LeverageId;

        // Starts at PROTO_TRADING_MODE_ENABLED for new instances, and is always written.
        [ProtoMember(38, Name = @"tradingMode", IsRequired = true)]
        public ProtoTradingMode TradingMode { get; set; } = ProtoTradingMode.PROTO_TRADING_MODE_ENABLED;

        [ProtoMember(39, Name = @"guaranteedStopLoss", IsRequired = true)]
        public bool GuaranteedStopLoss { get; set; }

        [ProtoMember(40, Name = @"tpDistance", IsRequired = true)]
        public long TpDistance { get; set; }

        // Defaults to SYMBOL_DISTANCE_IN_POINTS. The numbers in TpDistance, SlDistance and
        // GslDistance are stored in the unit this field names.
        [ProtoMember(41, Name = @"distanceSetIn", IsRequired = true)]
        public ProtoSymbolDistanceType DistanceSetIn { get; set; } = ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_POINTS;

        [ProtoMember(42, Name = @"slDistance", IsRequired = true)]
        public long SlDistance { get; set; }

        [ProtoMember(43, Name = @"gslDistance", IsRequired = true)]
        public long GslDistance { get; set; }

        [ProtoMember(44, Name = @"gslCharge", IsRequired = true)]
        public long GslCharge { get; set; }

        [ProtoMember(45, Name = @"gslScheduleId", IsRequired = true)]
        public long GslScheduleId { get; set; }

        // No initializer, so a new instance holds 0, which names no ProtoSwapCalculationType
        // member. The field is required, so that 0 is sent unless the field is set.
        [ProtoMember(46, Name = @"swapCalculationType", IsRequired = true)]
        public ProtoSwapCalculationType SwapCalculationType { get; set; }

        // A nested message. Null means absent and nothing is written. Assigning an object sends it
        // whole.
        [ProtoMember(47, Name = @"futuresSettings")]
        public ProtoFuturesSettings FuturesSettings { get; set; }
        public bool ShouldSerializeFuturesSettings() => FuturesSettings != null;
        public void ResetFuturesSettings() => FuturesSettings = null;

        [ProtoMember(48, Name = @"bbspAlias")]
        public string BbspAlias { get; set; }
        public bool ShouldSerializeBbspAlias() => BbspAlias != null;
        public void ResetBbspAlias() => BbspAlias = null;

        [ProtoMember(49, Name = @"symbolCategoryId", IsRequired = true)]
        public long SymbolCategoryId { get; set; }

        // Required, and logged after the alphabetical run of the other fields.
        [ProtoMember(50, Name = @"baseAssetId", IsRequired = true)]
        public long BaseAssetId { get; set; }

        // Required like BaseAssetId, so 0 is sent when unset.
        [ProtoMember(51, Name = @"quoteAssetId", IsRequired = true)]
        public long QuoteAssetId { get; set; }

        // MinStake, MaxStake and StepStake each keep a nullable backing field. An unset one reads
        // 0 but is neither written nor logged as present.
        [ProtoMember(52, Name = @"minStake")]
        public long MinStake { get => __pbn__MinStake.GetValueOrDefault(); set => __pbn__MinStake = value; }
        public bool ShouldSerializeMinStake() => __pbn__MinStake != null;
        public void ResetMinStake() => __pbn__MinStake = null;
        private long? __pbn__MinStake;

        [ProtoMember(53, Name = @"maxStake")]
        public long MaxStake { get => __pbn__MaxStake.GetValueOrDefault(); set => __pbn__MaxStake = value; }
        public bool ShouldSerializeMaxStake() => __pbn__MaxStake != null;
        public void ResetMaxStake() => __pbn__MaxStake = null;
        private long? __pbn__MaxStake;

        [ProtoMember(54, Name = @"stepStake")]
        public long StepStake { get => __pbn__StepStake.GetValueOrDefault(); set => __pbn__StepStake = value; }
        public bool ShouldSerializeStepStake() => __pbn__StepStake != null;
        public void ResetStepStake() => __pbn__StepStake = null;
        private long? __pbn__StepStake;

        // Lists members mostly in name order, with BaseAssetId through StepStake at the end.
        // Nullable-backed numbers pass their ShouldSerialize flag. Strings, required fields and
        // FuturesSettings are passed as they are. Lists go through ListProperty, and
        // UtcLastUpdateTimestamp goes through TimestampProperty.
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AutochartistAlias, nameof(AutochartistAlias))
                .Property(BbspAlias, nameof(BbspAlias))
                .Property(CommissionType, nameof(CommissionType))
                .Property(Description, nameof(Description))
                .Property(Digits, nameof(Digits))
                .Property(DistanceSetIn, nameof(DistanceSetIn))
                .Property(EnableShortSelling, nameof(EnableShortSelling))
                .Property(Enabled, nameof(Enabled))
                .Property(Favorite, nameof(Favorite))
                .Property(FuturesSettings, nameof(FuturesSettings))
                .Property(GslCharge, nameof(GslCharge))
                .Property(GslDistance, nameof(GslDistance))
                .Property(GslScheduleId, nameof(GslScheduleId))
                .Property(GuaranteedStopLoss, nameof(GuaranteedStopLoss))
                .ListProperty(Holiday, nameof(Holiday))
                .Property(InternalAlias, nameof(InternalAlias))
                .Property(LeverageId, ShouldSerializeLeverageId(), nameof(LeverageId))
                .Property(LotSize, nameof(LotSize))
                .Property(LpEnabled, nameof(LpEnabled))
                .Property(MaxVolume, nameof(MaxVolume))
                .Property(MeasurementUnits, nameof(MeasurementUnits))
                .Property(MinCommissionAsset, nameof(MinCommissionAsset))
                .Property(MinCommissionType, nameof(MinCommissionType))
                .Property(MinVolume, nameof(MinVolume))
                .Property(Name, nameof(Name))
                .Property(PipPosition, nameof(PipPosition))
                .Property(PnlConversionFeeRate, ShouldSerializePnlConversionFeeRate(), nameof(PnlConversionFeeRate))
                .Property(PreciseMinCommission, nameof(PreciseMinCommission))
                .Property(PreciseTradingCommissionRate, nameof(PreciseTradingCommissionRate))
                .Property(RolloverCommission, nameof(RolloverCommission))
                .Property(RolloverCommission3Days, nameof(RolloverCommission3Days))
                .ListProperty(Schedule, nameof(Schedule))
                .Property(ScheduleTimeZone, nameof(ScheduleTimeZone))
                .Property(SkipRolloverDays, nameof(SkipRolloverDays))
                .Property(SlDistance, nameof(SlDistance))
                .Property(SortingNumber, nameof(SortingNumber))
                .Property(StepVolume, ShouldSerializeStepVolume(), nameof(StepVolume))
                .Property(SwapCalculationType, nameof(SwapCalculationType))
                .Property(SwapLong, nameof(SwapLong))
                .Property(SwapRollover3Days, nameof(SwapRollover3Days))
                .Property(SwapShort, nameof(SwapShort))
                .Property(SymbolCategoryId, nameof(SymbolCategoryId))
                .Property(SymbolId, nameof(SymbolId))
                .Property(Tags, nameof(Tags))
                .Property(TpDistance, nameof(TpDistance))
                .Property(TradingCentralAlias, nameof(TradingCentralAlias))
                .Property(TradingMode, nameof(TradingMode))
                .Property(UnifiedSymbolId, ShouldSerializeUnifiedSymbolId(), nameof(UnifiedSymbolId))
                .TimestampProperty(UtcLastUpdateTimestamp, nameof(UtcLastUpdateTimestamp))
                .Property(BaseAssetId, nameof(BaseAssetId))
                .Property(QuoteAssetId, nameof(QuoteAssetId))
                .Property(MinStake, ShouldSerializeMinStake(), nameof(MinStake))
                .Property(MaxStake, ShouldSerializeMaxStake(), nameof(MaxStake))
                .Property(StepStake, ShouldSerializeStepStake(), nameof(StepStake));
        }
    }
}
