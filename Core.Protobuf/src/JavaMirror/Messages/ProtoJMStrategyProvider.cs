/*
 * Nested protobuf-net message describing a strategy provider's account, fees, status and display
 * settings. Its fields take three shapes: required scalars that are always written, optional
 * strings written only when non-null, and optional numbers backed by nullable fields whose
 * presence the ShouldSerialize methods report. Log walks every field alphabetically, passes
 * presence flags for the nullable numbers and formats the two timestamps through
 * TimestampProperty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Balance:{Balance};CommissionRate:{CommissionRate};DepositCurrency:{DepositCurrency};DepositCurrencyDigits:{DepositCurrencyDigits};Description:{Description};Environment:{Environment};LeverageInCents:{LeverageInCents};Live:{Live};LiveOnly:{LiveOnly};ManagementFee:{ManagementFee};MinInvestment:{MinInvestment};MinInvestmentInUsd:{MinInvestmentInUsd};MirroringFundsInUsd:{MirroringFundsInUsd};MoneyDigits:{MoneyDigits};PerformanceFee:{PerformanceFee};PeriodTWRoi:{PeriodTWRoi};PlantId:{PlantId};PlantStatus:{PlantStatus};PrivacySettings:{PrivacySettings};ShowOpenPositions:{ShowOpenPositions};Status:{Status};StrategyProviderId:{StrategyProviderId};StrategyProviderName:{StrategyProviderName};TraderLogin:{TraderLogin};TraderRegistrationTimestamp:{TraderRegistrationTimestamp};UserNickname:{UserNickname};UtcCreateTimestamp:{UtcCreateTimestamp}")]
    public partial class ProtoJMStrategyProvider : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Holds unknown fields so they survive a read and a rewrite.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so it is written on every serialization, including when it is 0.
        /// </summary>
        [ProtoMember(1, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        [ProtoMember(2, Name = @"commissionRate", IsRequired = true)]
        public long CommissionRate { get; set; }

        /// <summary>
        /// Optional string. Null skips field 3, and ResetDepositCurrency restores that state.
        /// </summary>
        [ProtoMember(3, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        public bool ShouldSerializeDepositCurrency() => DepositCurrency != null;
        public void ResetDepositCurrency() => DepositCurrency = null;

        /// <summary>
        /// The getter returns 0 when unset, so use ShouldSerializeDepositCurrencyDigits to tell an
        /// absent value from an explicit 0.
        /// </summary>
        [ProtoMember(4, Name = @"depositCurrencyDigits")]
        public int DepositCurrencyDigits { get => __pbn__DepositCurrencyDigits.GetValueOrDefault(); set => __pbn__DepositCurrencyDigits = value; }
        public bool ShouldSerializeDepositCurrencyDigits() => __pbn__DepositCurrencyDigits != null;
        public void ResetDepositCurrencyDigits() => __pbn__DepositCurrencyDigits = null;
        /// <summary>
        /// Null means field 4 was never set or was reset; only this field decides presence.
        /// </summary>
        private int? __pbn__DepositCurrencyDigits;

        [ProtoMember(5, Name = @"description")]
        public string Description { get; set; }
        public bool ShouldSerializeDescription() => Description != null;
        public void ResetDescription() => Description = null;

        [ProtoMember(6, Name = @"leverageInCents", IsRequired = true)]
        public long LeverageInCents { get; set; }

        [ProtoMember(7, Name = @"live", IsRequired = true)]
        public bool Live { get; set; }

        [ProtoMember(8, Name = @"liveOnly", IsRequired = true)]
        public bool LiveOnly { get; set; }

        [ProtoMember(9, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// Optional; null skips field 10.
        /// </summary>
        [ProtoMember(10, Name = @"plantId")]
        public string PlantId { get; set; }
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        /// <summary>
        /// Optional string written only when non-null. Inside this class, the name refers to this
        /// property rather than System.Environment.
        /// </summary>
        [ProtoMember(11, Name = @"environment")]
        public string Environment { get; set; }
        public bool ShouldSerializeEnvironment() => Environment != null;
        public void ResetEnvironment() => Environment = null;

        [ProtoMember(12, Name = @"managementFee", IsRequired = true)]
        public long ManagementFee { get; set; }

        /// <summary>
        /// Unset reads as 0 but is not serialized. For example, a freshly built provider has
        /// MinInvestment 0 and ShouldSerializeMinInvestment false. After setting it to 0 the value
        /// is unchanged, but the flag turns true and field 13 is written.
        /// </summary>
        [ProtoMember(13, Name = @"minInvestment")]
        public long MinInvestment { get => __pbn__MinInvestment.GetValueOrDefault(); set => __pbn__MinInvestment = value; }
        public bool ShouldSerializeMinInvestment() => __pbn__MinInvestment != null;
        public void ResetMinInvestment() => __pbn__MinInvestment = null;
        private long? __pbn__MinInvestment;

        /// <summary>
        /// Independent of MinInvestment; setting one does not fill the other.
        /// </summary>
        [ProtoMember(14, Name = @"minInvestmentInUsd")]
        public long MinInvestmentInUsd { get => __pbn__MinInvestmentInUsd.GetValueOrDefault(); set => __pbn__MinInvestmentInUsd = value; }
        public bool ShouldSerializeMinInvestmentInUsd() => __pbn__MinInvestmentInUsd != null;
        public void ResetMinInvestmentInUsd() => __pbn__MinInvestmentInUsd = null;
        private long? __pbn__MinInvestmentInUsd;

        [ProtoMember(15, Name = @"mirroringFundsInUsd", IsRequired = true)]
        public long MirroringFundsInUsd { get; set; }

        [ProtoMember(16, Name = @"performanceFee", IsRequired = true)]
        public long PerformanceFee { get; set; }

        [ProtoMember(17, Name = @"traderRegistrationTimestamp", IsRequired = true)]
        public long TraderRegistrationTimestamp { get; set; }

        [ProtoMember(18, Name = @"utcCreateTimestamp", IsRequired = true)]
        public long UtcCreateTimestamp { get; set; }

        /// <summary>
        /// Get-only list created empty. ROI entries are appended to it, and each element writes its
        /// own required time frame and value.
        /// </summary>
        [ProtoMember(19, Name = @"periodTWRoi")]
        public List<ProtoJMPeriodTWRoi> PeriodTWRoi { get; } = new List<ProtoJMPeriodTWRoi>();

        [ProtoMember(20, Name = @"userNickname")]
        public string UserNickname { get; set; }
        public bool ShouldSerializeUserNickname() => UserNickname != null;
        public void ResetUserNickname() => UserNickname = null;

        /// <summary>
        /// Required but has no initializer, so a new instance holds the numeric value 0 until
        /// assigned, and no ProtoJMPlantStatus member has that value.
        /// </summary>
        [ProtoMember(21, Name = @"plantStatus", IsRequired = true)]
        public ProtoJMPlantStatus PlantStatus { get; set; }

        /// <summary>
        /// Starts at Public, so privacy is written as Public unless it is changed.
        /// </summary>
        [ProtoMember(22, Name = @"privacySettings", IsRequired = true)]
        public ProtoJMPrivacySettings PrivacySettings { get; set; } = ProtoJMPrivacySettings.Public;

        /// <summary>
        /// Initialized to PUBLIC and always written because the field is required.
        /// </summary>
        [ProtoMember(23, Name = @"showOpenPositions", IsRequired = true)]
        public ProtoJMVisibility ShowOpenPositions { get; set; } = ProtoJMVisibility.PUBLIC;

        [ProtoMember(24, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// Optional; a null name leaves field 25 off the wire.
        /// </summary>
        [ProtoMember(25, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }
        public bool ShouldSerializeStrategyProviderName() => StrategyProviderName != null;
        public void ResetStrategyProviderName() => StrategyProviderName = null;

        /// <summary>
        /// Starts at Activated, and because it is required the status is always on the wire.
        /// </summary>
        [ProtoMember(26, Name = @"status", IsRequired = true)]
        public ProtoJMProviderStatus Status { get; set; } = ProtoJMProviderStatus.Activated;

        /// <summary>
        /// Both the getter and DefaultValue use 2, so an absent field 27 reads back as 2. For
        /// example, an unset instance gives MoneyDigits 2 with ShouldSerializeMoneyDigits false,
        /// while setting 0 gives 0 and writes field 27.
        /// </summary>
        [ProtoMember(27, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        /// <summary>
        /// Null keeps field 27 unwritten while the getter reports 2. Because the type is uint, a
        /// negative digit count cannot be stored.
        /// </summary>
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Passes presence flags only for the four nullable numbers, so the builder receives their
        /// ShouldSerialize results alongside values that may be getter defaults.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // The two timestamps go through TimestampProperty, while every other long, including
            // the fees and the balance, is logged as a plain value.
            builder
                .Property(Balance, nameof(Balance))
                .Property(CommissionRate, nameof(CommissionRate))
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(DepositCurrencyDigits, ShouldSerializeDepositCurrencyDigits(), nameof(DepositCurrencyDigits))
                .Property(Description, nameof(Description))
                .Property(Environment, nameof(Environment))
                .Property(LeverageInCents, nameof(LeverageInCents))
                .Property(Live, nameof(Live))
                .Property(LiveOnly, nameof(LiveOnly))
                .Property(ManagementFee, nameof(ManagementFee))
                .Property(MinInvestment, ShouldSerializeMinInvestment(), nameof(MinInvestment))
                .Property(MinInvestmentInUsd, ShouldSerializeMinInvestmentInUsd(), nameof(MinInvestmentInUsd))
                .Property(MirroringFundsInUsd, nameof(MirroringFundsInUsd))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(PerformanceFee, nameof(PerformanceFee))
                .ListProperty(PeriodTWRoi, nameof(PeriodTWRoi))
                .Property(PlantId, nameof(PlantId))
                .Property(PlantStatus, nameof(PlantStatus))
                .Property(PrivacySettings, nameof(PrivacySettings))
                .Property(ShowOpenPositions, nameof(ShowOpenPositions))
                .Property(Status, nameof(Status))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(TraderLogin, nameof(TraderLogin))
                .TimestampProperty(TraderRegistrationTimestamp, nameof(TraderRegistrationTimestamp))
                .Property(UserNickname, nameof(UserNickname))
                .TimestampProperty(UtcCreateTimestamp, nameof(UtcCreateTimestamp));
        }
    }
}
