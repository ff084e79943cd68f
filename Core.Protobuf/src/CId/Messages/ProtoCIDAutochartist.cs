/*
 * Holds one analysis record as a protobuf-net message of 26 optional fields. Numeric and enum
 * fields sit in nullable backing fields, so an unset value and an explicit zero stay distinct.
 * Strings use null for absent, and each ShouldSerializeX method lets protobuf-net write only what
 * was set. It has no payload type field and does not implement IHasPayloadType, so it carries no
 * type tag of its own. Log reports every field together with whether it was set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Breakout:{Breakout};Clarity:{Clarity};Direction:{Direction};Initialtrend:{Initialtrend};Interval:{Interval};Length:{Length};Pattern:{Pattern};PatternEndTime:{PatternEndTime};Predictionpricefrom:{Predictionpricefrom};Price:{Price};Pricesymmetry:{Pricesymmetry};Quality:{Quality};Symbol:{Symbol};Target10:{Target10};Target12:{Target12};Target16:{Target16};Target3:{Target3};Target5:{Target5};Target6:{Target6};Target7:{Target7};Timesymmetry:{Timesymmetry};Trend:{Trend};Type:{Type};Uniformity:{Uniformity};Url:{Url};VolumeIncrease:{VolumeIncrease}")]
    public partial class ProtoCIDAutochartist : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps any fields whose numbers this class does not declare. Extensible creates it on
        /// first need, so a record from a sender with more fields keeps them when written back out.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// This is the pattern every numeric field follows. On a new instance Direction reads 0 and
        /// ShouldSerializeDirection is false, so nothing is written. After Direction = 0 the
        /// backing field holds 0, ShouldSerializeDirection turns true, and a zero is written.
        /// ResetDirection returns it to unset.
        /// </summary>
        [ProtoMember(1, Name = @"direction")]
        public long Direction { get => __pbn__Direction.GetValueOrDefault(); set => __pbn__Direction = value; }
        public bool ShouldSerializeDirection() => __pbn__Direction != null;
        public void ResetDirection() => __pbn__Direction = null;
        private long? __pbn__Direction;

        /// <summary>
        /// Strings have no backing field: null marks the field absent and is skipped on write, and
        /// ResetUrl simply assigns null.
        /// </summary>
        [ProtoMember(2, Name = @"url")]
        public string Url { get; set; }
        public bool ShouldSerializeUrl() => Url != null;
        public void ResetUrl() => Url = null;

        /// <summary>
        /// Stored as a plain long; the code attaches no unit or epoch to it.
        /// </summary>
        [ProtoMember(3, Name = @"patternEndTime")]
        public long PatternEndTime { get => __pbn__PatternEndTime.GetValueOrDefault(); set => __pbn__PatternEndTime = value; }
        public bool ShouldSerializePatternEndTime() => __pbn__PatternEndTime != null;
        public void ResetPatternEndTime() => __pbn__PatternEndTime = null;
        private long? __pbn__PatternEndTime;

        /// <summary>
        /// Length carries no unit in the code; like the other longs, it reads as 0 while unset.
        /// </summary>
        [ProtoMember(4, Name = @"length")]
        public long Length { get => __pbn__Length.GetValueOrDefault(); set => __pbn__Length = value; }
        public bool ShouldSerializeLength() => __pbn__Length != null;
        public void ResetLength() => __pbn__Length = null;
        private long? __pbn__Length;

        /// <summary>
        /// Doubles follow the same nullable scheme. Unset reads as 0.0, and an explicitly set 0.0
        /// is still written because ShouldSerialize tests for null, not for zero.
        /// </summary>
        [ProtoMember(5, Name = @"volumeIncrease")]
        public double VolumeIncrease { get => __pbn__VolumeIncrease.GetValueOrDefault(); set => __pbn__VolumeIncrease = value; }
        public bool ShouldSerializeVolumeIncrease() => __pbn__VolumeIncrease != null;
        public void ResetVolumeIncrease() => __pbn__VolumeIncrease = null;
        private double? __pbn__VolumeIncrease;

        [ProtoMember(6, Name = @"predictionpricefrom")]
        public double Predictionpricefrom { get => __pbn__Predictionpricefrom.GetValueOrDefault(); set => __pbn__Predictionpricefrom = value; }
        public bool ShouldSerializePredictionpricefrom() => __pbn__Predictionpricefrom != null;
        public void ResetPredictionpricefrom() => __pbn__Predictionpricefrom = null;
        private double? __pbn__Predictionpricefrom;

        /// <summary>
        /// Pattern and Trend are free text; nothing here limits them to a set of known values.
        /// </summary>
        [ProtoMember(7, Name = @"pattern")]
        public string Pattern { get; set; }
        public bool ShouldSerializePattern() => Pattern != null;
        public void ResetPattern() => Pattern = null;

        [ProtoMember(8, Name = @"trend")]
        public string Trend { get; set; }
        public bool ShouldSerializeTrend() => Trend != null;
        public void ResetTrend() => Trend = null;

        /// <summary>
        /// Initialtrend is a long while Trend in field 8 is a string. The two are stored
        /// independently, and nothing keeps them consistent.
        /// </summary>
        [ProtoMember(9, Name = @"initialtrend")]
        public long Initialtrend { get => __pbn__Initialtrend.GetValueOrDefault(); set => __pbn__Initialtrend = value; }
        public bool ShouldSerializeInitialtrend() => __pbn__Initialtrend != null;
        public void ResetInitialtrend() => __pbn__Initialtrend = null;
        private long? __pbn__Initialtrend;

        /// <summary>
        /// Uniformity, Breakout, Quality and Clarity are plain 64-bit integers with no range check,
        /// so any long, negative ones included, is kept and written.
        /// </summary>
        [ProtoMember(10, Name = @"uniformity")]
        public long Uniformity { get => __pbn__Uniformity.GetValueOrDefault(); set => __pbn__Uniformity = value; }
        public bool ShouldSerializeUniformity() => __pbn__Uniformity != null;
        public void ResetUniformity() => __pbn__Uniformity = null;
        private long? __pbn__Uniformity;

        [ProtoMember(11, Name = @"breakout")]
        public long Breakout { get => __pbn__Breakout.GetValueOrDefault(); set => __pbn__Breakout = value; }
        public bool ShouldSerializeBreakout() => __pbn__Breakout != null;
        public void ResetBreakout() => __pbn__Breakout = null;
        private long? __pbn__Breakout;

        [ProtoMember(12, Name = @"quality")]
        public long Quality { get => __pbn__Quality.GetValueOrDefault(); set => __pbn__Quality = value; }
        public bool ShouldSerializeQuality() => __pbn__Quality != null;
        public void ResetQuality() => __pbn__Quality = null;
        private long? __pbn__Quality;

        [ProtoMember(13, Name = @"clarity")]
        public long Clarity { get => __pbn__Clarity.GetValueOrDefault(); set => __pbn__Clarity = value; }
        public bool ShouldSerializeClarity() => __pbn__Clarity != null;
        public void ResetClarity() => __pbn__Clarity = null;
        private long? __pbn__Clarity;

        /// <summary>
        /// Type is the one field with a non-zero fallback. Unset, it reads as AC_FORECAST while
        /// ShouldSerializeType stays false, and the DefaultValue attribute records that same
        /// fallback for protobuf-net. Assigning AC_FORECAST explicitly still makes field 14
        /// written.
        /// </summary>
        [ProtoMember(14, Name = @"type")]
        [DefaultValue(ProtoCIDAutochartistType.AC_FORECAST)]
        public ProtoCIDAutochartistType Type { get => __pbn__Type ?? ProtoCIDAutochartistType.AC_FORECAST; set => __pbn__Type = value; }
        public bool ShouldSerializeType() => __pbn__Type != null;
        public void ResetType() => __pbn__Type = null;
        private ProtoCIDAutochartistType? __pbn__Type;

        [ProtoMember(15, Name = @"price")]
        public double Price { get => __pbn__Price.GetValueOrDefault(); set => __pbn__Price = value; }
        public bool ShouldSerializePrice() => __pbn__Price != null;
        public void ResetPrice() => __pbn__Price = null;
        private double? __pbn__Price;

        /// <summary>
        /// Timesymmetry and Pricesymmetry are unbounded doubles; NaN or infinity would be stored
        /// and written like any other value.
        /// </summary>
        [ProtoMember(16, Name = @"timesymmetry")]
        public double Timesymmetry { get => __pbn__Timesymmetry.GetValueOrDefault(); set => __pbn__Timesymmetry = value; }
        public bool ShouldSerializeTimesymmetry() => __pbn__Timesymmetry != null;
        public void ResetTimesymmetry() => __pbn__Timesymmetry = null;
        private double? __pbn__Timesymmetry;

        [ProtoMember(17, Name = @"pricesymmetry")]
        public double Pricesymmetry { get => __pbn__Pricesymmetry.GetValueOrDefault(); set => __pbn__Pricesymmetry = value; }
        public bool ShouldSerializePricesymmetry() => __pbn__Pricesymmetry != null;
        public void ResetPricesymmetry() => __pbn__Pricesymmetry = null;
        private double? __pbn__Pricesymmetry;

        /// <summary>
        /// Target3 to Target16 are independent optional doubles on fields 18 to 24. None is derived
        /// from another or from Price.
        /// </summary>
        [ProtoMember(18, Name = @"target3")]
        public double Target3 { get => __pbn__Target3.GetValueOrDefault(); set => __pbn__Target3 = value; }
        public bool ShouldSerializeTarget3() => __pbn__Target3 != null;
        public void ResetTarget3() => __pbn__Target3 = null;
        private double? __pbn__Target3;

        [ProtoMember(19, Name = @"target5")]
        public double Target5 { get => __pbn__Target5.GetValueOrDefault(); set => __pbn__Target5 = value; }
        public bool ShouldSerializeTarget5() => __pbn__Target5 != null;
        public void ResetTarget5() => __pbn__Target5 = null;
        private double? __pbn__Target5;

        [ProtoMember(20, Name = @"target6")]
        public double Target6 { get => __pbn__Target6.GetValueOrDefault(); set => __pbn__Target6 = value; }
        public bool ShouldSerializeTarget6() => __pbn__Target6 != null;
        public void ResetTarget6() => __pbn__Target6 = null;
        private double? __pbn__Target6;

        [ProtoMember(21, Name = @"target7")]
        public double Target7 { get => __pbn__Target7.GetValueOrDefault(); set => __pbn__Target7 = value; }
        public bool ShouldSerializeTarget7() => __pbn__Target7 != null;
        public void ResetTarget7() => __pbn__Target7 = null;
        private double? __pbn__Target7;

        [ProtoMember(22, Name = @"target10")]
        public double Target10 { get => __pbn__Target10.GetValueOrDefault(); set => __pbn__Target10 = value; }
        public bool ShouldSerializeTarget10() => __pbn__Target10 != null;
        public void ResetTarget10() => __pbn__Target10 = null;
        private double? __pbn__Target10;

        [ProtoMember(23, Name = @"target12")]
        public double Target12 { get => __pbn__Target12.GetValueOrDefault(); set => __pbn__Target12 = value; }
        public bool ShouldSerializeTarget12() => __pbn__Target12 != null;
        public void ResetTarget12() => __pbn__Target12 = null;
        private double? __pbn__Target12;

        [ProtoMember(24, Name = @"target16")]
        public double Target16 { get => __pbn__Target16.GetValueOrDefault(); set => __pbn__Target16 = value; }
        public bool ShouldSerializeTarget16() => __pbn__Target16 != null;
        public void ResetTarget16() => __pbn__Target16 = null;
        private double? __pbn__Target16;

        /// <summary>
        /// Interval is the only 32-bit integer, so unlike the long fields it cannot hold values
        /// beyond int range.
        /// </summary>
        [ProtoMember(25, Name = @"interval")]
        public int Interval { get => __pbn__Interval.GetValueOrDefault(); set => __pbn__Interval = value; }
        public bool ShouldSerializeInterval() => __pbn__Interval != null;
        public void ResetInterval() => __pbn__Interval = null;
        private int? __pbn__Interval;

        /// <summary>
        /// Field 26 is the highest number in use. A new field needs an unused number, and existing
        /// numbers must stay unchanged to read data already encoded.
        /// </summary>
        [ProtoMember(26, Name = @"symbol")]
        public string Symbol { get; set; }
        public bool ShouldSerializeSymbol() => Symbol != null;
        public void ResetSymbol() => Symbol = null;

        /// <summary>
        /// Lists the fields in alphabetical order, not by field number, the same order the debugger
        /// display string uses.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Numeric and enum values go in with their ShouldSerialize flag, because the getter
            // alone returns 0 or AC_FORECAST both when unset and when set to that value. Strings
            // go in without one, since null already shows absence. A new field has to be added
            // here too, or it will not appear in logs.
            builder
                .Property(Breakout, ShouldSerializeBreakout(), nameof(Breakout))
                .Property(Clarity, ShouldSerializeClarity(), nameof(Clarity))
                .Property(Direction, ShouldSerializeDirection(), nameof(Direction))
                .Property(Initialtrend, ShouldSerializeInitialtrend(), nameof(Initialtrend))
                .Property(Interval, ShouldSerializeInterval(), nameof(Interval))
                .Property(Length, ShouldSerializeLength(), nameof(Length))
                .Property(Pattern, nameof(Pattern))
                .Property(PatternEndTime, ShouldSerializePatternEndTime(), nameof(PatternEndTime))
                .Property(Predictionpricefrom, ShouldSerializePredictionpricefrom(), nameof(Predictionpricefrom))
                .Property(Price, ShouldSerializePrice(), nameof(Price))
                .Property(Pricesymmetry, ShouldSerializePricesymmetry(), nameof(Pricesymmetry))
                .Property(Quality, ShouldSerializeQuality(), nameof(Quality))
                .Property(Symbol, nameof(Symbol))
                .Property(Target10, ShouldSerializeTarget10(), nameof(Target10))
                .Property(Target12, ShouldSerializeTarget12(), nameof(Target12))
                .Property(Target16, ShouldSerializeTarget16(), nameof(Target16))
                .Property(Target3, ShouldSerializeTarget3(), nameof(Target3))
                .Property(Target5, ShouldSerializeTarget5(), nameof(Target5))
                .Property(Target6, ShouldSerializeTarget6(), nameof(Target6))
                .Property(Target7, ShouldSerializeTarget7(), nameof(Target7))
                .Property(Timesymmetry, ShouldSerializeTimesymmetry(), nameof(Timesymmetry))
                .Property(Trend, nameof(Trend))
                .Property(Type, ShouldSerializeType(), nameof(Type))
                .Property(Uniformity, ShouldSerializeUniformity(), nameof(Uniformity))
                .Property(Url, nameof(Url))
                .Property(VolumeIncrease, ShouldSerializeVolumeIncrease(), nameof(VolumeIncrease));
        }
    }
}
