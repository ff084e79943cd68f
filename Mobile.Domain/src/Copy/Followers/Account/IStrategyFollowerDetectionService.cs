using System;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.Account
{
    public interface IStrategyFollowerDetectionService
    {
        /// <summary>The follower that copies the provider into the account; null when there is none.</summary>
        IFollower FindFollowerForStrategyProvider(IStrategyProvider strategyProvider, ICIdTraderAccount account);

        bool IsStrategyIsFollowedFromAccount(IStrategyProvider strategyProvider, ICIdTraderAccount account);
    }
}
