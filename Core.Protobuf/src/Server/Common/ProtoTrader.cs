/*
 * Account record for one trader. Ids, login, balance and leverage are required and always written,
 * while broker name and the remaining amounts and flags are optional. Optional value fields keep a
 * nullable backing, so an unset field is not written and can be told apart from 0 or false,
 * although the getters hide that by returning the default. Logging writes every field and passes
 * each optional one's ShouldSerialize result as its presence flag, with the registration time
 * written as a timestamp.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoTrader : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required members in this class are written even when 0.
        /// </summary>
        [ProtoMember(1, Name = @"traderId", IsRequired = true)]
        public long TraderId { get; set; }

        [ProtoMember(2, Name = @"login", IsRequired = true)]
        public long Login { get; set; }

        /// <summary>
        /// Null means absent and is not written. An empty string is non-null and is written.
        /// </summary>
        [ProtoMember(3, Name = @"brokerName")]
        public string BrokerName { get; set; }
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        [ProtoMember(4, Name = @"depositAssetId", IsRequired = true)]
        public long DepositAssetId { get; set; }

        /// <summary>
        /// Required and signed, so it is written even when 0 and may hold negative values.
        /// </summary>
        [ProtoMember(5, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        /// <summary>
        /// Reads 0 when unset. Only ShouldSerializeBalanceVersion tells an unset version from a
        /// real 0, because the getter cannot.
        /// </summary>
        [ProtoMember(6, Name = @"balanceVersion")]
        public long BalanceVersion { get => __pbn__BalanceVersion.GetValueOrDefault(); set => __pbn__BalanceVersion = value; }
        public bool ShouldSerializeBalanceVersion() => __pbn__BalanceVersion != null;
        public void ResetBalanceVersion() => __pbn__BalanceVersion = null;
        private long? __pbn__BalanceVersion;

        [ProtoMember(7, Name = @"nonWithdrawableBonus")]
        public long NonWithdrawableBonus { get => __pbn__NonWithdrawableBonus.GetValueOrDefault(); set => __pbn__NonWithdrawableBonus = value; }
        public bool ShouldSerializeNonWithdrawableBonus() => __pbn__NonWithdrawableBonus != null;
        public void ResetNonWithdrawableBonus() => __pbn__NonWithdrawableBonus = null;
        private long? __pbn__NonWithdrawableBonus;

        [ProtoMember(8, Name = @"leverageInCents", IsRequired = true)]
        public long LeverageInCents { get; set; }

        /// <summary>
        /// Unset reads as false, just like an explicit false. Only ShouldSerializeSwapFree shows
        /// the difference, and only a set value is written.
        /// </summary>
        [ProtoMember(9, Name = @"swapFree")]
        public bool SwapFree { get => __pbn__SwapFree.GetValueOrDefault(); set => __pbn__SwapFree = value; }
        public bool ShouldSerializeSwapFree() => __pbn__SwapFree != null;
        public void ResetSwapFree() => __pbn__SwapFree = null;
        private bool? __pbn__SwapFree;

        [ProtoMember(10, Name = @"isLimitedRisk")]
        public bool IsLimitedRisk { get => __pbn__IsLimitedRisk.GetValueOrDefault(); set => __pbn__IsLimitedRisk = value; }
        public bool ShouldSerializeIsLimitedRisk() => __pbn__IsLimitedRisk != null;
        public void ResetIsLimitedRisk() => __pbn__IsLimitedRisk = null;
        private bool? __pbn__IsLimitedRisk;

        /// <summary>
        /// An unset value reads 0, which the getter alone cannot tell from a stored 0. The value is
        /// logged as a timestamp together with its presence flag.
        /// </summary>
        [ProtoMember(11, Name = @"registrationTimestamp")]
        public long RegistrationTimestamp { get => __pbn__RegistrationTimestamp.GetValueOrDefault(); set => __pbn__RegistrationTimestamp = value; }
        public bool ShouldSerializeRegistrationTimestamp() => __pbn__RegistrationTimestamp != null;
        public void ResetRegistrationTimestamp() => __pbn__RegistrationTimestamp = null;
        private long? __pbn__RegistrationTimestamp;

        [ProtoMember(12, Name = @"isPartner")]
        public bool IsPartner { get => __pbn__IsPartner.GetValueOrDefault(); set => __pbn__IsPartner = value; }
        public bool ShouldSerializeIsPartner() => __pbn__IsPartner != null;
        public void ResetIsPartner() => __pbn__IsPartner = null;
        private bool? __pbn__IsPartner;

        /// <summary>
        /// Each optional member is passed with its presence flag, so the logger receives whether
        /// the field was set and not just the default the getter returns.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderId, nameof(TraderId))
                .Property(Login, nameof(Login))
                .Property(BrokerName, nameof(BrokerName))
                .Property(DepositAssetId, nameof(DepositAssetId))
                .Property(Balance, nameof(Balance))
                .Property(BalanceVersion, ShouldSerializeBalanceVersion(), nameof(BalanceVersion))
                .Property(NonWithdrawableBonus, ShouldSerializeNonWithdrawableBonus(), nameof(NonWithdrawableBonus))
                .Property(LeverageInCents, nameof(LeverageInCents))
                .Property(SwapFree, ShouldSerializeSwapFree(), nameof(SwapFree))
                .Property(IsLimitedRisk, ShouldSerializeIsLimitedRisk(), nameof(IsLimitedRisk))
                .TimestampProperty(RegistrationTimestamp, ShouldSerializeRegistrationTimestamp(), nameof(RegistrationTimestamp))
                .Property(IsPartner, ShouldSerializeIsPartner(), nameof(IsPartner));
        }
    }
}
