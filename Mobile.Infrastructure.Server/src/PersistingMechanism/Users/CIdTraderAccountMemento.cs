/*
 * Plain data classes that hold the cached trading accounts in a form the mapper can store: a root
 * list and one flat record per account. CIdTraderAccountMementoTranslator builds these records
 * from ICIdTraderAccount and turns them back. They carry no logic, and their property set matches
 * the Map calls in CIdTraderAccountMementoMap one to one.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Users
{
    /// <summary>
    /// The cached trading accounts of the logged-in CId user.
    /// </summary>
    public class CidTraderAccountsMemento : IRootMemento
    {
        /// <summary>
        /// Initialized to an empty list, so a freshly created memento can be read and appended to
        /// without a null check.
        /// </summary>
        public List<CIdTraderAccountMemento> TraderAccounts { get; set; } = new List<CIdTraderAccountMemento>();
    }

    /// <summary>
    /// One cached trading account; enums are kept as their numbers.
    /// </summary>
    public class CIdTraderAccountMemento
    {
        public long PellaroTraderAccountId { get; set; }
        public long TraderLogin { get; set; }
        public string AccountName { get; set; }
        public string PlantId { get; set; }
        public string Environment { get; set; }
        public decimal? Balance { get; set; }
        public bool IsOnline { get; set; }
        public string BrokerName { get; set; }
        public string BrokerTitle { get; set; }
        public string DepositCurrency { get; set; }
        /// <summary>
        /// Stored as an int, while the domain account constructor takes a uint; the translator
        /// casts between the two.
        /// </summary>
        public int DepositCurrencyDigits { get; set; }
        public int Leverage { get; set; }
        public bool IsLive { get; set; }
        public DateTime TraderRegistrationTimestamp { get; set; }
        /// <summary>
        /// An int that matches no defined enum member still casts without error, so an unexpected
        /// stored number reaches the domain unchanged.
        /// </summary>
        public int AccountType { get; set; }
        public int AccountStatus { get; set; }
        public int AccountAccessRights { get; set; }
        public bool IsSwapFree { get; set; }
        public bool IsLimitedRisk { get; set; }
        public long? ParentAccountId { get; set; }
        public long? TraderId { get; set; }
        public bool IsGroupEnabled { get; set; }
        public bool IsFollowingEnabledInGroup { get; set; }
        public bool IsHidden { get; set; }
        public bool IsFakeSpreadBetting { get; set; }
        public string SharedWith { get; set; }
        public string OwnerNicknameOrEmail { get; set; }
        public bool TemporaryUnavailable { get; set; }
        public bool IsOAuthBroker { get; set; }
        public DateTime UtcCreateTimestamp { get; set; }
        public string TraderToken { get; set; }
    }
}
