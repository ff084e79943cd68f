/*
 * Matches a trader account to parent parameters by login, plant and environment. The follower
 * overload only unwraps the follower's nullable parameters and delegates, so both checks share one
 * definition of a match.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.Account
{
    public sealed class ParentAccountCheckingService : IParentAccountCheckingService
    {
        /// <summary>False while the follower's parent account is not known.</summary>
        public bool CheckIfAccountIsParentForFollower(ICIdTraderAccount account, IFollower follower)
        {
            return follower.ParentAccountParameters.HasValue &&
                   CheckIfAccountIsMatchingParentParameters(account, follower.ParentAccountParameters.Value);
        }

        public bool CheckIfAccountIsMatchingParentParameters(ICIdTraderAccount account, ParentAccountParameters parameters)
        {
            // All three values must be equal. The same login on another plant or environment
            // counts as a different account and gives false.
            return account.TraderLogin == parameters.TraderLogin &&
                   account.PlantId == parameters.PlantId &&
                   account.Environment == parameters.Environment;
        }
    }
}
