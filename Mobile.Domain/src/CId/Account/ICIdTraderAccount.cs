/*
 * Declares a CId-linked trader account as a mutable object updated in place. UpdateFrom copies
 * another account's data into it, and the two balance calls change only the balance. An Updated
 * event is declared for holders to listen to.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using System;
using System.Diagnostics;
using System.Linq;

namespace Mobile.Domain.CId.Account
{
    public interface ICIdTraderAccount
    {
        event Action Updated;
        /// <summary>
        /// persistTraderToken is false unless the caller passes true.
        /// </summary>
        void UpdateFrom(ICIdTraderAccount otherAccount, bool persistTraderToken = false);
        /// <summary>
        /// Takes a nullable balance and no version, unlike UpdateBalanceIfNeeded, so null can be
        /// passed.
        /// </summary>
        void UpdateBalance(decimal? balance);

        /// <summary>Applies the balance only when its version is newer than the last one applied.</summary>
        void UpdateBalanceIfNeeded(decimal balance, long balanceVersion);
        long PellaroTraderAccountId { get; }
        long TraderLogin { get; }
        string AccountName { get; }
        string PlantId { get; }
        string Environment { get; }
        bool IsLimitedRisk { get; }
        bool IsHidden { get; }
        /// <summary>
        /// Nullable, so callers must handle null.
        /// </summary>
        decimal? Balance { get; }
        bool IsOnline { get; }
        string BrokerName { get; }
        string BrokerTitle { get; }
        string DepositCurrency { get; }
        int DepositCurrencyDigits { get; }
        int Leverage { get; }
        bool IsLive { get; }
        DateTime TraderRegistrationTimestamp { get; }
        DateTime UtcCreateTimestamp { get; }
        AccountType AccountType { get; }
        AccountStatus AccountStatus { get; }
        AccountAccessRights AccountAccessRights { get; }
        bool IsSwapFree { get; }
        /// <summary>
        /// ParentAccountId and TraderId are nullable and may hold no value.
        /// </summary>
        long? ParentAccountId { get; }
        long? TraderId { get; }
        bool IsGroupEnabled { get; }
        bool IsFollowingEnabledInGroup { get; }
        bool IsFakeSpreadBetting { get; }
        string SharedWith { get; }
        string OwnerNicknameOrEmail { get; }
        bool TemporaryUnavailable { get; }
        bool IsOAuthBroker { get; }
        string TraderToken { get; }
    }
}
