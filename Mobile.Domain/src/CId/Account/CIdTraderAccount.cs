/*
 * Holds the changeable state of one trader account, identified by PellaroTraderAccountId, which
 * cannot change; the constructor fills it and later calls refresh it in place. UpdateFrom copies
 * every field from another account with the same id. UpdateBalance replaces only the balance, and
 * only when it differs. UpdateBalanceIfNeeded accepts a balance only when its version number is
 * higher than the last one it accepted. Each of these raises Updated after changing state, so
 * listeners read the properties after the event; UpdateFrom raises it even when no value changed.
 * _balanceVersion is read and advanced only by UpdateBalanceIfNeeded, so the other two update
 * paths leave it as it was.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using System;
using System.Diagnostics;
using System.Linq;

namespace Mobile.Domain.CId.Account
{
    /// <summary>
    /// In the debugger an instance shows as login, hyphen, broker name, for example
    /// 12345-SomeBroker.
    /// </summary>
    [DebuggerDisplay("{TraderLogin}-{BrokerName}")]
    public class CIdTraderAccount : ICIdTraderAccount
    {
        /// <summary>
        /// This is the highest balance version UpdateBalanceIfNeeded has accepted so far. It starts
        /// at 0, so the first versioned update must carry a version of 1 or more to be applied.
        /// </summary>
        private long _balanceVersion = 0L;

        /// <summary>
        /// Every argument is stored as given, with no null or range checks, so null strings and a
        /// null balance pass straight into the properties.
        /// </summary>
        public CIdTraderAccount(
            long pellaroTraderAccountId,
            long traderLogin,
            string accountName,
            string plantId,
            string environment,
            decimal? balance,
            bool isOnline,
            string brokerName,
            string brokerTitle,
            string depositCurrency,
            uint depositCurrencyDigits,
            int leverage,
            bool isLive,
            DateTime traderRegistrationTimestamp,
            AccountType accountType,
            AccountStatus accountStatus,
            AccountAccessRights accountAccessRights,
            bool isSwapFree,
            bool isLimitedRisk,
            long? parentAccountId,
            long? traderId,
            bool isGroupEnabled,
            bool isFollowingEnabledInGroup,
            bool isHidden,
            bool isFakeSpreadBetting,
            string sharedWith,
            string ownerNicknameOrEmail,
            bool temporaryUnavailable,
            bool isOAuthBroker,
            DateTime utcCreateTimestamp,
            string traderToken
        )
        {
            TraderRegistrationTimestamp = traderRegistrationTimestamp;
            AccountType = accountType;
            AccountStatus = accountStatus;
            AccountAccessRights = accountAccessRights;
            IsLive = isLive;
            Leverage = leverage;
            DepositCurrency = depositCurrency;
            // The checked cast throws OverflowException for a digit count above int.MaxValue
            // instead of wrapping it to a negative number; for example 2 becomes 2, but 3000000000
            // throws.
            DepositCurrencyDigits = checked((int)depositCurrencyDigits);
            BrokerTitle = brokerTitle;
            BrokerName = brokerName;
            IsOnline = isOnline;
            Balance = balance;
            PlantId = plantId;
            Environment = environment;
            TraderLogin = traderLogin;
            AccountName = accountName;
            PellaroTraderAccountId = pellaroTraderAccountId;
            IsSwapFree = isSwapFree;
            IsLimitedRisk = isLimitedRisk;
            ParentAccountId = parentAccountId;
            TraderId = traderId;
            IsGroupEnabled = isGroupEnabled;
            IsFollowingEnabledInGroup = isFollowingEnabledInGroup;
            IsHidden = isHidden;
            IsFakeSpreadBetting = isFakeSpreadBetting;
            SharedWith = sharedWith;
            OwnerNicknameOrEmail = ownerNicknameOrEmail;
            TemporaryUnavailable = temporaryUnavailable;
            IsOAuthBroker = isOAuthBroker;
            UtcCreateTimestamp = utcCreateTimestamp;
            TraderToken = traderToken;
        }

        /// <summary>
        /// This is the only property without a setter. It is fixed by the constructor and is the
        /// identity that UpdateFrom compares before copying.
        /// </summary>
        public long PellaroTraderAccountId { get; }
        public long TraderLogin { get; private set; }
        public string AccountName { get; private set; }
        public string PlantId { get; private set; }
        public string Environment { get; private set; }
        public bool IsLimitedRisk { get; private set; }
        public bool IsHidden { get; private set; }
        public decimal? Balance { get; private set; }
        public bool IsOnline { get; private set; }
        public string BrokerName { get; private set; }
        public string BrokerTitle { get; private set; }
        public string DepositCurrency { get; private set; }
        public int DepositCurrencyDigits { get; private set; }
        public int Leverage { get; private set; }
        public bool IsLive { get; private set; }
        public DateTime TraderRegistrationTimestamp { get; private set; }
        public DateTime UtcCreateTimestamp { get; private set; }
        public AccountType AccountType { get; private set; }
        public AccountStatus AccountStatus { get; private set; }
        public AccountAccessRights AccountAccessRights { get; private set; }
        public bool IsSwapFree { get; private set; }
        public long? ParentAccountId { get; private set; }
        public long? TraderId { get; private set; }
        public bool IsGroupEnabled { get; private set; }
        public bool IsFollowingEnabledInGroup { get; private set; }
        public bool IsFakeSpreadBetting { get; private set; }
        public string SharedWith { get; private set; }
        public string OwnerNicknameOrEmail { get; private set; }
        public bool TemporaryUnavailable { get; private set; }
        public bool IsOAuthBroker { get; private set; }
        public string TraderToken { get; private set; }

        /// <summary>
        /// Overwrites every settable property with the other account's values, nulls included. By
        /// default the trader token is replaced too; passing true for persistTraderToken keeps the
        /// current token.
        /// </summary>
        public void UpdateFrom(ICIdTraderAccount otherAccount, bool persistTraderToken = false)
        {
            // The id check stops one account's data from being written over another's; on a
            // mismatch nothing has been copied yet when the exception is thrown.
            if (PellaroTraderAccountId != otherAccount.PellaroTraderAccountId)
                throw new InvalidOperationException("Cannot update from a different account");

            TraderLogin = otherAccount.TraderLogin;
            AccountName = otherAccount.AccountName;
            PlantId = otherAccount.PlantId;
            Environment = otherAccount.Environment;
            IsLimitedRisk = otherAccount.IsLimitedRisk;
            IsHidden = otherAccount.IsHidden;
            Balance = otherAccount.Balance;
            IsOnline = otherAccount.IsOnline;
            BrokerName = otherAccount.BrokerName;
            BrokerTitle = otherAccount.BrokerTitle;
            DepositCurrency = otherAccount.DepositCurrency;
            DepositCurrencyDigits = otherAccount.DepositCurrencyDigits;
            Leverage = otherAccount.Leverage;
            IsLive = otherAccount.IsLive;
            TraderRegistrationTimestamp = otherAccount.TraderRegistrationTimestamp;
            UtcCreateTimestamp = otherAccount.UtcCreateTimestamp;
            AccountType = otherAccount.AccountType;
            AccountStatus = otherAccount.AccountStatus;
            AccountAccessRights = otherAccount.AccountAccessRights;
            IsSwapFree = otherAccount.IsSwapFree;
            ParentAccountId = otherAccount.ParentAccountId;
            TraderId = otherAccount.TraderId;
            IsGroupEnabled = otherAccount.IsGroupEnabled;
            IsFollowingEnabledInGroup = otherAccount.IsFollowingEnabledInGroup;
            IsFakeSpreadBetting = otherAccount.IsFakeSpreadBetting;
            SharedWith = otherAccount.SharedWith;
            OwnerNicknameOrEmail = otherAccount.OwnerNicknameOrEmail;
            TemporaryUnavailable = otherAccount.TemporaryUnavailable;
            IsOAuthBroker = otherAccount.IsOAuthBroker;
            // With the default false, a null token on the other account clears this account's
            // token.
            if (!persistTraderToken) TraderToken = otherAccount.TraderToken;

            // The event is raised whether or not any value actually differed.
            Updated.Raise();
        }

        /// <summary>
        /// Nullable decimal equality treats null and null as equal, and 10.0m and 10m as equal, so
        /// in those cases no event is raised. This path does not touch _balanceVersion.
        /// </summary>
        public void UpdateBalance(decimal? balance)
        {
            if (Balance == balance)
                return;

            Balance = balance;
            Updated.Raise();
        }

        /// <summary>
        /// Stale or repeated versions are dropped: after version 5 is accepted, versions 4 and 5
        /// are ignored and version 6 is applied. An accepted version raises Updated even when the
        /// amount is unchanged. The balance parameter is not nullable, so this path cannot clear
        /// Balance.
        /// </summary>
        public void UpdateBalanceIfNeeded(decimal balance, long balanceVersion)
        {
            if (balanceVersion <= _balanceVersion)
                return;

            _balanceVersion = balanceVersion;

            Balance = balance;
            Updated.Raise();
        }

        /// <summary>
        /// The event carries no arguments; NotifyUpdatedWithSenderWrapper re-raises it with the
        /// account attached.
        /// </summary>
        public event Action Updated;
    }
}
