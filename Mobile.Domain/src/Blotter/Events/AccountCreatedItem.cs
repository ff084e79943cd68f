/*
 * An immutable blotter item for a newly opened trading account: login, live flag, deposit
 * currency, leverage and account type, plus the shared id, time and analytics type.
 */
using System;
using Mobile.Domain.Account;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>A trading account opened for the user.</summary>
    public sealed class AccountCreatedItem : IBlotterItem
    {
        /// <summary>
        /// The constant lets callers name the kind without an instance; ItemType returns it.
        /// </summary>
        public const BlotterItemType BlotterItemType = Events.BlotterItemType.AccountRegistration;

        public AccountCreatedItem(long itemId, DateTime utcItemTime, string analyticItemType, long traderLogin, bool isLive,
            string depositCurrency, decimal leverage, AccountType accountType)
        {
            // The item id is stored as DynamicAndNotUniqueId. That property is nullable, but this
            // constructor always supplies a value because the parameter is a plain long.
            DynamicAndNotUniqueId = itemId;
            UtcItemTime = utcItemTime;
            AnalyticItemType = analyticItemType;
            TraderLogin = traderLogin;
            IsLive = isLive;
            DepositCurrency = depositCurrency;
            Leverage = leverage;
            AccountType = accountType;
        }

        public long? DynamicAndNotUniqueId { get; }

        public BlotterItemType ItemType => BlotterItemType;

        public string AnalyticItemType { get; }

        public DateTime UtcItemTime { get; }

        public long TraderLogin { get; }

        public bool IsLive { get; }

        public string DepositCurrency { get; }

        public decimal Leverage { get; }

        public AccountType AccountType { get; }
    }
}
