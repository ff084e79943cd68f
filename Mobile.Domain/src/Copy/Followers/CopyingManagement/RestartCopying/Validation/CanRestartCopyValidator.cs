/*
 * Reuses the start-copy validator to restart a follower. The follower is the watched item, and the
 * rules come from the restart factory. They are built for that follower before the base
 * constructor runs its first check.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    public class CanRestartCopyValidator : CanStartCopyValidator, ICanRestartCopyValidator
    {
        public CanRestartCopyValidator(IFollower follower, ISelectedAccountProvider selectedAccountProvider,
            IRestartCopyingRulesFactory rulesFactory, IFollowerRepository followerRepository)
            : base(follower, selectedAccountProvider, rulesFactory.CreateRules(follower), followerRepository)
        {
        }
    }
}
