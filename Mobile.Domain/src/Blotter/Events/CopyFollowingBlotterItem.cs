/*
 * An immutable blotter item about the user's own investment in a strategy: the provider's name and
 * id, the returns, the amount invested and the deposit currency.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>An event of the user's own investment in a strategy; Roi is empty for a new investment.</summary>
    public sealed class CopyFollowingBlotterItem : BlotterItemBase
    {
        /// <summary>
        /// The item type is chosen by the caller, so one class covers several kinds of following
        /// event.
        /// </summary>
        public CopyFollowingBlotterItem(long? itemId, DateTime utcItemTime, string analyticItemType, BlotterItemType itemType,
            string strategyProviderName, long strategyProviderId, IReadOnlyList<Copy.Roi.Roi> roi, decimal allTimeTwroiRate, decimal investment,
            string depositCurrency, ICIdTraderAccount traderAccount) : base(itemId, utcItemTime, analyticItemType, itemType)
        {
            StrategyProviderName = strategyProviderName;
            StrategyProviderId = strategyProviderId;
            // The list is kept by reference, and an empty list is a valid value that readers must
            // handle.
            Roi = roi;
            AllTimeTwroiRate = allTimeTwroiRate;
            Investment = investment;
            DepositCurrency = depositCurrency;
            TraderAccount = traderAccount;
        }

        public string StrategyProviderName { get; }

        /// <summary>
        /// Unlike the follower item, this one keeps the provider's id as well as its name.
        /// </summary>
        public long StrategyProviderId { get; }

        public IReadOnlyList<Copy.Roi.Roi> Roi { get; }

        public decimal AllTimeTwroiRate { get; }

        public decimal Investment { get; }

        public string DepositCurrency { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
