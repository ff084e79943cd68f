/*
 * An immutable blotter item about an investor in the user's strategy: their nickname, live flag,
 * amount moved, total invested funds and the strategy's returns.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>An event of an investor who copies the user's strategy (TraderAccount is the strategy's account).</summary>
    public sealed class CopyFollowerBlotterItem : BlotterItemBase
    {
        /// <summary>
        /// The item type comes from the caller instead of being fixed, so this one class can carry
        /// several kinds of follower event.
        /// </summary>
        public CopyFollowerBlotterItem(long? itemId, DateTime utcItemTime, string analyticItemType, BlotterItemType itemType,
            string investorNickname, bool isFollowerLive, decimal amount, decimal totalInvestedFunds, IReadOnlyList<Copy.Roi.Roi> roi,
            decimal allTimeTwroiRate, ICIdTraderAccount traderAccount) : base(itemId, utcItemTime, analyticItemType, itemType)
        {
            InvestorNickname = investorNickname;
            IsFollowerLive = isFollowerLive;
            Amount = amount;
            TotalInvestedFunds = totalInvestedFunds;
            Roi = roi;
            AllTimeTwroiRate = allTimeTwroiRate;
            TraderAccount = traderAccount;
        }

        public string InvestorNickname { get; }

        public bool IsFollowerLive { get; }

        public decimal Amount { get; }

        public decimal TotalInvestedFunds { get; }

        /// <summary>
        /// A return series plus the all-time rate below; the list reference is stored as given, so
        /// changes the caller makes to it show through.
        /// </summary>
        public IReadOnlyList<Copy.Roi.Roi> Roi { get; }

        public decimal AllTimeTwroiRate { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
