/*
 * Contract for testing whether a trader account is a follower's parent, either from the follower
 * itself or from given parent parameters.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.Account
{
    public interface IParentAccountCheckingService
    {
        bool CheckIfAccountIsParentForFollower(ICIdTraderAccount account, IFollower follower);

        bool CheckIfAccountIsMatchingParentParameters(ICIdTraderAccount account, ParentAccountParameters parameters);
    }
}
