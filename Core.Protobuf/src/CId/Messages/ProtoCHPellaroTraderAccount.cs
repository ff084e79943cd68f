/*
 * Describes one trader account: ids, login, names for the account, broker and environment,
 * balance, currency settings, leverage, status, access rights and many flags. The fields fall into
 * three kinds. Required values are always written. Strings are written only when non-null.
 * Nullable-backed numbers (Balance, SubaccountOf, TraderId, MoneyDigits) are written only once
 * assigned. MoneyDigits is also exposed through IProtoMoneyDigits. Log walks every field
 * alphabetically, passing presence flags for the nullable-backed ones and routing TraderToken
 * through SecureProperty.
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
    [DebuggerDisplay("AccountAccessRights:{AccountAccessRights};AccountName:{AccountName};AccountStatus:{AccountStatus};Balance:{Balance};BrokerName:{BrokerName};BrokerTitle:{BrokerTitle};DepositCurrency:{DepositCurrency};DepositCurrencyDigits:{DepositCurrencyDigits};Environment:{Environment};GroupEnabled:{GroupEnabled};IsFakeSpreadBetting:{IsFakeSpreadBetting};IsFollowingDisabledInGroup:{IsFollowingDisabledInGroup};IsHidden:{IsHidden};Leverage:{Leverage};LimitedRisk:{LimitedRisk};Live:{Live};MoneyDigits:{MoneyDigits};OAuthBroker:{OAuthBroker};Online:{Online};OwnerNickname:{OwnerNickname};PellaroTraderAccountId:{PellaroTraderAccountId};PlantId:{PlantId};SharedWith:{SharedWith};SubaccountOf:{SubaccountOf};SwapFree:{SwapFree};TemporaryUnavailable:{TemporaryUnavailable};TraderAccountType:{TraderAccountType};TraderId:{TraderId};TraderLogin:{TraderLogin};TraderRegistrationTimestamp:{TraderRegistrationTimestamp};TraderToken:{TraderToken};UtcCreateTimestamp:{UtcCreateTimestamp}")]
    public partial class ProtoCHPellaroTraderAccount : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Keeps unrecognized fields read during deserialization so they survive a later write; it
        /// is allocated only when GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, as is TraderLogin; both are written even when zero.
        /// </summary>
        [ProtoMember(1, Name = @"pellaroTraderAccountId", IsRequired = true)]
        public long PellaroTraderAccountId { get; set; }

        [ProtoMember(2, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(3, Name = @"accountName")]
        public string AccountName { get; set; }
        public bool ShouldSerializeAccountName() => AccountName != null;
        public void ResetAccountName() => AccountName = null;

        /// <summary>
        /// Optional string; null suppresses the field, but an empty string does not.
        /// </summary>
        [ProtoMember(4, Name = @"plantId")]
        public string PlantId { get; set; }
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        [ProtoMember(5, Name = @"environment")]
        public string Environment { get; set; }
        public bool ShouldSerializeEnvironment() => Environment != null;
        public void ResetEnvironment() => Environment = null;

        /// <summary>
        /// When unset, this reads as 0 but ShouldSerializeBalance stays false, so a missing balance
        /// and a zero balance differ on the wire and in what Log receives.
        /// </summary>
        [ProtoMember(6, Name = @"balance")]
        public long Balance { get => __pbn__Balance.GetValueOrDefault(); set => __pbn__Balance = value; }
        public bool ShouldSerializeBalance() => __pbn__Balance != null;
        /// <summary>
        /// ResetBalance returns it to the unset state: it reads 0 and is not written.
        /// </summary>
        public void ResetBalance() => __pbn__Balance = null;
        private long? __pbn__Balance;

        [ProtoMember(7, Name = @"online", IsRequired = true)]
        public bool Online { get; set; }

        /// <summary>
        /// BrokerName, BrokerTitle and DepositCurrency are optional strings whose Reset methods set
        /// them back to null.
        /// </summary>
        [ProtoMember(8, Name = @"brokerName")]
        public string BrokerName { get; set; }
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        [ProtoMember(9, Name = @"brokerTitle")]
        public string BrokerTitle { get; set; }
        public bool ShouldSerializeBrokerTitle() => BrokerTitle != null;
        public void ResetBrokerTitle() => BrokerTitle = null;

        [ProtoMember(10, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        public bool ShouldSerializeDepositCurrency() => DepositCurrency != null;
        public void ResetDepositCurrency() => DepositCurrency = null;

        /// <summary>
        /// Required and separate from MoneyDigits: field 11 is always sent, field 32 only when set.
        /// </summary>
        [ProtoMember(11, Name = @"depositCurrencyDigits", IsRequired = true)]
        public uint DepositCurrencyDigits { get; set; }

        /// <summary>
        /// Required int, so zero is written like any other value.
        /// </summary>
        [ProtoMember(12, Name = @"leverage", IsRequired = true)]
        public int Leverage { get; set; }

        [ProtoMember(13, Name = @"live", IsRequired = true)]
        public bool Live { get; set; }

        /// <summary>
        /// Raw long, logged through TimestampProperty like UtcCreateTimestamp.
        /// </summary>
        [ProtoMember(14, Name = @"traderRegistrationTimestamp", IsRequired = true)]
        public long TraderRegistrationTimestamp { get; set; }

        /// <summary>
        /// Starts at PROTO_CH_TRADER_ACCOUNT_TYPE_HEDGED instead of the language default; because
        /// it is required, that initial value is written if nothing replaces it.
        /// </summary>
        [ProtoMember(15, Name = @"traderAccountType", IsRequired = true)]
        public ProtoCHTraderAccountType TraderAccountType { get; set; } = ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_HEDGED;

        /// <summary>
        /// AccountStatus and AccountAccessRights have no initializer, so a new instance holds their
        /// default value, which is always written because they are required.
        /// </summary>
        [ProtoMember(16, Name = @"accountStatus", IsRequired = true)]
        public ProtoCHTraderAccountStatus AccountStatus { get; set; }

        [ProtoMember(17, Name = @"accountAccessRights", IsRequired = true)]
        public ProtoCHAccessRights AccountAccessRights { get; set; }

        [ProtoMember(18, Name = @"swapFree", IsRequired = true)]
        public bool SwapFree { get; set; }

        [ProtoMember(19, Name = @"limitedRisk", IsRequired = true)]
        public bool LimitedRisk { get; set; }

        /// <summary>
        /// Unset reads as 0; ShouldSerializeSubaccountOf tells whether an id was actually supplied.
        /// </summary>
        [ProtoMember(20, Name = @"subaccountOf")]
        public long SubaccountOf { get => __pbn__SubaccountOf.GetValueOrDefault(); set => __pbn__SubaccountOf = value; }
        public bool ShouldSerializeSubaccountOf() => __pbn__SubaccountOf != null;
        public void ResetSubaccountOf() => __pbn__SubaccountOf = null;
        private long? __pbn__SubaccountOf;

        /// <summary>
        /// Same pattern as SubaccountOf: it reads 0 when unset and is omitted when written.
        /// </summary>
        [ProtoMember(21, Name = @"traderId")]
        public long TraderId { get => __pbn__TraderId.GetValueOrDefault(); set => __pbn__TraderId = value; }
        public bool ShouldSerializeTraderId() => __pbn__TraderId != null;
        public void ResetTraderId() => __pbn__TraderId = null;
        private long? __pbn__TraderId;

        /// <summary>
        /// Required flags such as this one are written even when false.
        /// </summary>
        [ProtoMember(22, Name = @"groupEnabled", IsRequired = true)]
        public bool GroupEnabled { get; set; }

        [ProtoMember(23, Name = @"isFollowingDisabledInGroup", IsRequired = true)]
        public bool IsFollowingDisabledInGroup { get; set; }

        [ProtoMember(24, Name = @"isHidden", IsRequired = true)]
        public bool IsHidden { get; set; }

        [ProtoMember(25, Name = @"isFakeSpreadBetting", IsRequired = true)]
        public bool IsFakeSpreadBetting { get; set; }

        /// <summary>
        /// Optional strings such as SharedWith and OwnerNickname are omitted when null.
        /// </summary>
        [ProtoMember(26, Name = @"sharedWith")]
        public string SharedWith { get; set; }
        public bool ShouldSerializeSharedWith() => SharedWith != null;
        public void ResetSharedWith() => SharedWith = null;

        [ProtoMember(27, Name = @"ownerNickname")]
        public string OwnerNickname { get; set; }
        public bool ShouldSerializeOwnerNickname() => OwnerNickname != null;
        public void ResetOwnerNickname() => OwnerNickname = null;

        [ProtoMember(28, Name = @"oAuthBroker", IsRequired = true)]
        public bool OAuthBroker { get; set; }

        [ProtoMember(29, Name = @"temporaryUnavailable", IsRequired = true)]
        public bool TemporaryUnavailable { get; set; }

        /// <summary>
        /// Required raw long; Log passes it to TimestampProperty.
        /// </summary>
        [ProtoMember(30, Name = @"utcCreateTimestamp", IsRequired = true)]
        public long UtcCreateTimestamp { get; set; }

        /// <summary>
        /// The only string field that Log routes through SecureProperty.
        /// </summary>
        [ProtoMember(31, Name = @"traderToken")]
        public string TraderToken { get; set; }
        public bool ShouldSerializeTraderToken() => TraderToken != null;
        public void ResetTraderToken() => TraderToken = null;

        /// <summary>
        /// Unset reads as 2, matching DefaultValue(2), yet is not written; assigning 2 explicitly
        /// makes ShouldSerializeMoneyDigits true, so the field is then sent. A message without
        /// field 32 therefore still reads 2 here.
        /// </summary>
        [ProtoMember(32, Name = @"moneyDigits")]
        [DefaultValue(2)]
        public uint MoneyDigits { get => __pbn__MoneyDigits ?? 2; set => __pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        /// <summary>
        /// Null means never set; this, not the value 2, drives serialization and the flag passed to
        /// Log.
        /// </summary>
        private uint? __pbn__MoneyDigits;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Entries follow alphabetical order rather than field numbers. The four
            // nullable-backed fields pass their ShouldSerialize result, the two timestamps use
            // TimestampProperty and TraderToken uses SecureProperty.
            builder
                .Property(AccountAccessRights, nameof(AccountAccessRights))
                .Property(AccountName, nameof(AccountName))
                .Property(AccountStatus, nameof(AccountStatus))
                .Property(Balance, ShouldSerializeBalance(), nameof(Balance))
                .Property(BrokerName, nameof(BrokerName))
                .Property(BrokerTitle, nameof(BrokerTitle))
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(DepositCurrencyDigits, nameof(DepositCurrencyDigits))
                .Property(Environment, nameof(Environment))
                .Property(GroupEnabled, nameof(GroupEnabled))
                .Property(IsFakeSpreadBetting, nameof(IsFakeSpreadBetting))
                .Property(IsFollowingDisabledInGroup, nameof(IsFollowingDisabledInGroup))
                .Property(IsHidden, nameof(IsHidden))
                .Property(Leverage, nameof(Leverage))
                .Property(LimitedRisk, nameof(LimitedRisk))
                .Property(Live, nameof(Live))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(OAuthBroker, nameof(OAuthBroker))
                .Property(Online, nameof(Online))
                .Property(OwnerNickname, nameof(OwnerNickname))
                .Property(PellaroTraderAccountId, nameof(PellaroTraderAccountId))
                .Property(PlantId, nameof(PlantId))
                .Property(SharedWith, nameof(SharedWith))
                .Property(SubaccountOf, ShouldSerializeSubaccountOf(), nameof(SubaccountOf))
                .Property(SwapFree, nameof(SwapFree))
                .Property(TemporaryUnavailable, nameof(TemporaryUnavailable))
                .Property(TraderAccountType, nameof(TraderAccountType))
                .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId))
                .Property(TraderLogin, nameof(TraderLogin))
                .TimestampProperty(TraderRegistrationTimestamp, nameof(TraderRegistrationTimestamp))
                .SecureProperty(TraderToken, nameof(TraderToken))
                .TimestampProperty(UtcCreateTimestamp, nameof(UtcCreateTimestamp));
        }
    }
}
