/*
 * Holds one introduced trader as listed in ProtoIntroducedTraderListRes. It carries identity and
 * contact strings, balance and volume figures, rank, rebate and bonus values, and a MoneyDigits
 * count. It implements IProtoMoneyDigits, so code written against that interface can handle it.
 * Optional scalars keep nullable backing fields, so their absence survives a round trip and is
 * reported to the log builder.
 */
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Balance:{Balance};CreationDate:{CreationDate};DepositCurrency:{DepositCurrency};Email:{Email};GroupMonthlyVolumeInUsd:{GroupMonthlyVolumeInUsd};IbBonus:{IbBonus};IntroducingBroker:{IntroducingBroker};LastLoginDate:{LastLoginDate};Login:{Login};MoneyDigits:{MoneyDigits};MonthlyVolumeInUsd:{MonthlyVolumeInUsd};Name:{Name};Phone:{Phone};RankId:{RankId};RebateRate:{RebateRate};TraderId:{TraderId}")]
    public partial class ProtoIntroducedTrader : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Unknown wire fields are kept here, created on demand, so they are re-emitted when the
        /// message is serialized again.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"lastLoginDate")]
        public long LastLoginDate { get => __pbn__LastLoginDate.GetValueOrDefault(); set => __pbn__LastLoginDate = value; }
        public bool ShouldSerializeLastLoginDate() => __pbn__LastLoginDate != null;
        public void ResetLastLoginDate() => __pbn__LastLoginDate = null;
        private long? __pbn__LastLoginDate;

        /// <summary>
        /// Unlike LastLoginDate, CreationDate is required and always written.
        /// </summary>
        [ProtoMember(2, Name = @"creationDate", IsRequired = true)]
        public long CreationDate { get; set; }

        [ProtoMember(3, Name = @"login", IsRequired = true)]
        public long Login { get; set; }

        [ProtoMember(4, Name = @"traderId", IsRequired = true)]
        public long TraderId { get; set; }

        [ProtoMember(5, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        /// <summary>
        /// DepositCurrency, IntroducingBroker, Name, Email and Phone are optional strings, written
        /// only when non-null. An empty string is still sent.
        /// </summary>
        [ProtoMember(6, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        public bool ShouldSerializeDepositCurrency() => DepositCurrency != null;
        public void ResetDepositCurrency() => DepositCurrency = null;

        [ProtoMember(7, Name = @"rebateRate", IsRequired = true)]
        public int RebateRate { get; set; }

        [ProtoMember(8, Name = @"introducingBroker")]
        public string IntroducingBroker { get; set; }
        public bool ShouldSerializeIntroducingBroker() => IntroducingBroker != null;
        public void ResetIntroducingBroker() => IntroducingBroker = null;

        [ProtoMember(9, Name = @"name")]
        public string Name { get; set; }
        public bool ShouldSerializeName() => Name != null;
        public void ResetName() => Name = null;

        [ProtoMember(10, Name = @"email")]
        public string Email { get; set; }
        public bool ShouldSerializeEmail() => Email != null;
        public void ResetEmail() => Email = null;

        [ProtoMember(11, Name = @"phone")]
        public string Phone { get; set; }
        public bool ShouldSerializePhone() => Phone != null;
        public void ResetPhone() => Phone = null;

        /// <summary>
        /// The volume, rank and bonus fields, numbered 12 to 15, are required and written even when
        /// zero.
        /// </summary>
        [ProtoMember(12, Name = @"monthlyVolumeInUsd", IsRequired = true)]
        public long MonthlyVolumeInUsd { get; set; }

        [ProtoMember(13, Name = @"groupMonthlyVolumeInUsd", IsRequired = true)]
        public long GroupMonthlyVolumeInUsd { get; set; }

        [ProtoMember(14, Name = @"rankId", IsRequired = true)]
        public long RankId { get; set; }

        [ProtoMember(15, Name = @"ibBonus", IsRequired = true)]
        public long IbBonus { get; set; }

        [ProtoMember(16, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Every field is logged in alphabetical order. LastLoginDate and MoneyDigits also pass
        /// their presence flags, because when unset their getters return 0 and 2, which look like
        /// real values.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Balance, nameof(Balance))
                .Property(CreationDate, nameof(CreationDate))
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(Email, nameof(Email))
                .Property(GroupMonthlyVolumeInUsd, nameof(GroupMonthlyVolumeInUsd))
                .Property(IbBonus, nameof(IbBonus))
                .Property(IntroducingBroker, nameof(IntroducingBroker))
                .Property(LastLoginDate, ShouldSerializeLastLoginDate(), nameof(LastLoginDate))
                .Property(Login, nameof(Login))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(MonthlyVolumeInUsd, nameof(MonthlyVolumeInUsd))
                .Property(Name, nameof(Name))
                .Property(Phone, nameof(Phone))
                .Property(RankId, nameof(RankId))
                .Property(RebateRate, nameof(RebateRate))
                .Property(TraderId, nameof(TraderId));
        }
    }
}
