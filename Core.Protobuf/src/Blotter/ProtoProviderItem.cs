/*
 * Summarises one strategy provider (returns, fees, minimum investments, deposit currency and money
 * digits) as a protobuf-net contract, and also exposes MoneyDigits through IProtoMoneyDigits.
 * Three patterns decide what reaches the wire: required longs are always written, and reference
 * members only when non-null. MinInvestment, MinInvestmentInUsd and MoneyDigits keep a nullable
 * backing field, so an explicitly set value can be told apart from an unset one. The log builder
 * receives every member, and for those three it also receives their ShouldSerialize result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("AllTimeTWRoi:{AllTimeTWRoi};DepositCurrency:{DepositCurrency};ManagementFee:{ManagementFee};MinInvestment:{MinInvestment};MinInvestmentInUsd:{MinInvestmentInUsd};MoneyDigits:{MoneyDigits};PerformanceFee:{PerformanceFee};Roi:{Roi};StrategyProviderId:{StrategyProviderId};StrategyProviderName:{StrategyProviderName};VolumeFee:{VolumeFee}")]
    public partial class ProtoProviderItem : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"allTimeTWRoi", IsRequired = true)]
        public long AllTimeTWRoi { get; set; }

        /// <summary>
        /// Get-only list of ProtoTWRoi entries, filled in place, each a timestamp and value pair;
        /// the whole list goes to the log builder through ListProperty.
        /// </summary>
        [ProtoMember(2, Name = @"roi")]
        public List<ProtoTWRoi> Roi { get; } = new List<ProtoTWRoi>();

        [ProtoMember(3, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        public bool ShouldSerializeDepositCurrency() => DepositCurrency != null;
        public void ResetDepositCurrency() => DepositCurrency = null;

        [ProtoMember(4, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }
        public bool ShouldSerializeStrategyProviderName() => StrategyProviderName != null;
        public void ResetStrategyProviderName() => StrategyProviderName = null;

        [ProtoMember(5, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// Reads 0 when unset, yet only an explicit assignment makes ShouldSerializeMinInvestment
        /// true. Setting 0 therefore writes a 0, while never setting it writes nothing;
        /// ResetMinInvestment returns it to unset.
        /// </summary>
        [ProtoMember(6, Name = @"minInvestment")]
        public long MinInvestment { get => __pbn__MinInvestment.GetValueOrDefault(); set => __pbn__MinInvestment = value; }
        public bool ShouldSerializeMinInvestment() => __pbn__MinInvestment != null;
        public void ResetMinInvestment() => __pbn__MinInvestment = null;
        private long? __pbn__MinInvestment;

        [ProtoMember(7, Name = @"minInvestmentInUsd")]
        public long MinInvestmentInUsd { get => __pbn__MinInvestmentInUsd.GetValueOrDefault(); set => __pbn__MinInvestmentInUsd = value; }
        public bool ShouldSerializeMinInvestmentInUsd() => __pbn__MinInvestmentInUsd != null;
        public void ResetMinInvestmentInUsd() => __pbn__MinInvestmentInUsd = null;
        private long? __pbn__MinInvestmentInUsd;

        [ProtoMember(8, Name = @"managementFee", IsRequired = true)]
        public long ManagementFee { get; set; }

        [ProtoMember(9, Name = @"performanceFee", IsRequired = true)]
        public long PerformanceFee { get; set; }

        [ProtoMember(10, Name = @"volumeFee", IsRequired = true)]
        public long VolumeFee { get; set; }

        /// <summary>
        /// Reads 2 when never set. For example, a fresh item reports MoneyDigits 2 and omits field
        /// 11; after MoneyDigits = 2 it still reports 2 but now writes the field, because the
        /// backing value is no longer null.
        /// </summary>
        [ProtoMember(11, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // For the three nullable-backed members, the ShouldSerialize result is passed next to
            // the value. This gives the builder the set-or-unset state that the getter alone
            // hides, since the getter returns 0 or 2 either way.
            builder
                .Property(AllTimeTWRoi, nameof(AllTimeTWRoi))
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(ManagementFee, nameof(ManagementFee))
                .Property(MinInvestment, ShouldSerializeMinInvestment(), nameof(MinInvestment))
                .Property(MinInvestmentInUsd, ShouldSerializeMinInvestmentInUsd(), nameof(MinInvestmentInUsd))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(PerformanceFee, nameof(PerformanceFee))
                .ListProperty(Roi, nameof(Roi))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(VolumeFee, nameof(VolumeFee));
        }
    }
}
