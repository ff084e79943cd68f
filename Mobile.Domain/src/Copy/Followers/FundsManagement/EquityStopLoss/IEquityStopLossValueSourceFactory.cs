/*
 * Contract for the stop-loss bound sources. The minimum can track either a follower from a
 * provider or the account a selector currently chooses.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Repositories;
using System;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public interface IEquityStopLossValueSourceFactory
    {
        /// <summary>
        /// The minimum for the account of the follower the provider currently holds.
        /// </summary>
        IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForFollower(IRepositoryItemProvider<IFollower> followerProvider);

        /// <summary>The minimum for copying from the account the provider currently selects.</summary>
        IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForSelectedAccount(ISelectedAccountProvider selectedAccountProvider);

        /// <summary>
        /// The maximum for the follower the provider currently holds.
        /// </summary>
        IMaxEquityStopLossValueSource CreateMaxEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider);
    }
}
