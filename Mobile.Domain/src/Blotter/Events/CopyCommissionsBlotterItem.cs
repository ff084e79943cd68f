/*
 * An immutable record of one commission event: the amount, the balance, the fee parts, the
 * transactions behind it and the name of the strategy provider.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>Commissions a copy account paid (ManagerFeeWithdrawal) or received (ManagerProfitDeposit).</summary>
    public sealed class CopyCommissionsBlotterItem : BlotterItemBase
    {
        /// <summary>
        /// The caller picks the item type, so this one class serves both commission kinds named in
        /// the summary.
        /// </summary>
        public CopyCommissionsBlotterItem(long? itemId, DateTime utcItemTime, string analyticItemType, BlotterItemType itemType, decimal amount,
            decimal balance, decimal managementFee, decimal performanceFee, IReadOnlyList<long> transactionIds, string strategyProviderName,
            ICIdTraderAccount traderAccount) : base(itemId, utcItemTime, analyticItemType, itemType)
        {
            Amount = amount;
            Balance = balance;
            ManagementFee = managementFee;
            PerformanceFee = performanceFee;
            TransactionIds = transactionIds;
            StrategyProviderName = strategyProviderName;
            TraderAccount = traderAccount;
        }

        public decimal Amount { get; }

        public decimal Balance { get; }

        public decimal ManagementFee { get; }

        public decimal PerformanceFee { get; }

        /// <summary>
        /// A list, so one commission entry can refer to several transactions; the reference passed
        /// in is kept as it is.
        /// </summary>
        public IReadOnlyList<long> TransactionIds { get; }

        public string StrategyProviderName { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
