/*
 * Describes one strategy follower as a nested protobuf-net contract: ids, trader login, status,
 * flags, a start timestamp and provider details across fields 1 to 12. Numeric, bool and enum
 * fields are required and always written. The three strings are written only when non-null, and
 * MoneyDigits only when explicitly set, through the ShouldSerialize methods protobuf-net checks
 * before writing a member. The type reports MoneyDigits through IProtoMoneyDigits.
 */
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AccountSlEquityThreshold:{AccountSlEquityThreshold};CollateralOver:{CollateralOver};Environment:{Environment};FollowerStatus:{FollowerStatus};MoneyDigits:{MoneyDigits};PlantId:{PlantId};SendOwnStatement:{SendOwnStatement};StartCopingTimestamp:{StartCopingTimestamp};StrategyFollowerId:{StrategyFollowerId};StrategyProviderId:{StrategyProviderId};StrategyProviderName:{StrategyProviderName};TraderLogin:{TraderLogin}")]
    public partial class ProtoJMFollower : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Keeps fields this contract does not declare, so a decoded follower re-encodes them
        /// unchanged.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"accountSlEquityThreshold", IsRequired = true)]
        public long AccountSlEquityThreshold { get; set; }

        /// <summary>
        /// A new instance starts as Active. Because the field is required, that status is written
        /// even when the caller never sets it.
        /// </summary>
        [ProtoMember(2, Name = @"followerStatus", IsRequired = true)]
        public ProtoCHStrategyFollowerStatus FollowerStatus { get; set; } = ProtoCHStrategyFollowerStatus.Active;

        [ProtoMember(3, Name = @"strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        /// <summary>
        /// For strings, the property itself is the presence flag: null omits field 4, and
        /// ResetPlantId restores that state. Environment and StrategyProviderName follow the same
        /// rule.
        /// </summary>
        [ProtoMember(4, Name = @"plantId")]
        public string PlantId { get; set; }
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        [ProtoMember(5, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(6, Name = @"environment")]
        public string Environment { get; set; }
        public bool ShouldSerializeEnvironment() => Environment != null;
        public void ResetEnvironment() => Environment = null;

        [ProtoMember(7, Name = @"collateralOver", IsRequired = true)]
        public bool CollateralOver { get; set; }

        /// <summary>
        /// Stored as a raw long and logged through TimestampProperty rather than Property.
        /// </summary>
        [ProtoMember(8, Name = @"startCopingTimestamp", IsRequired = true)]
        public long StartCopingTimestamp { get; set; }

        [ProtoMember(9, Name = @"sendOwnStatement", IsRequired = true)]
        public bool SendOwnStatement { get; set; }

        [ProtoMember(10, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(11, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }
        public bool ShouldSerializeStrategyProviderName() => StrategyProviderName != null;
        public void ResetStrategyProviderName() => StrategyProviderName = null;

        /// <summary>
        /// While unset, the getter returns 2 and ShouldSerializeMoneyDigits is false, so field 12
        /// stays off the wire. Example: a new follower reads MoneyDigits as 2 and encodes nothing
        /// for it. After MoneyDigits = 3, field 12 carries 3. Setting 2 explicitly also writes it,
        /// and ResetMoneyDigits returns to the unset state.
        /// </summary>
        [ProtoMember(12, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Fields are logged in name order. MoneyDigits is passed together with whether it was
        /// explicitly set, so the builder receives that flag as well as the value, which may be the
        /// fallback of 2.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AccountSlEquityThreshold, nameof(AccountSlEquityThreshold))
                .Property(CollateralOver, nameof(CollateralOver))
                .Property(Environment, nameof(Environment))
                .Property(FollowerStatus, nameof(FollowerStatus))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(PlantId, nameof(PlantId))
                .Property(SendOwnStatement, nameof(SendOwnStatement))
                .TimestampProperty(StartCopingTimestamp, nameof(StartCopingTimestamp))
                .Property(StrategyFollowerId, nameof(StrategyFollowerId))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(TraderLogin, nameof(TraderLogin));
        }
    }
}
