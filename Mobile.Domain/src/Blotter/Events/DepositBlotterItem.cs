/*
 * An immutable blotter item for a deposit: the amount, a note, a balance history id, the balance
 * and the account, all set once by the constructor.
 */
using System;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>Money paid into a trading account.</summary>
    public sealed class DepositBlotterItem : IBlotterItem
    {
        public DepositBlotterItem(long itemId, DateTime utcItemTime, string analyticItemType, decimal amount, string externalNote,
            long balanceHistoryId, decimal balance, ICIdTraderAccount traderAccount)
        {
            DynamicAndNotUniqueId = itemId;
            UtcItemTime = utcItemTime;
            AnalyticItemType = analyticItemType;
            Amount = amount;
            ExternalNote = externalNote;
            BalanceHistoryId = balanceHistoryId;
            Balance = balance;
            TraderAccount = traderAccount;
        }

        public long? DynamicAndNotUniqueId { get; }

        /// <summary>
        /// Returns Deposit, an alias of DepositRequest, so the value equals DepositRequest.
        /// </summary>
        public BlotterItemType ItemType => BlotterItemType.Deposit;

        public string AnalyticItemType { get; }

        public DateTime UtcItemTime { get; }

        public decimal Amount { get; }

        public string ExternalNote { get; }

        /// <summary>
        /// BalanceHistoryId names the balance history entry behind this item; Balance is stored
        /// alongside it as given.
        /// </summary>
        public long BalanceHistoryId { get; }

        public decimal Balance { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
