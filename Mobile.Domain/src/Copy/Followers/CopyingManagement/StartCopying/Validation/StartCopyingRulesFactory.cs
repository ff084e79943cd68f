/*
 * Builds six start-copy rules for a strategy provider, each made of a kind, a severity and a
 * predicate on the selected account. Five are warnings, and only the rule for an account that
 * already copies the strategy is an error. Two rules query the follower repository through
 * CopyingFollowers, which keeps followers of the same provider that are neither closed nor
 * removed.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    /// <summary>
    /// The conditions on the selected account for copying a strategy. The strategy's details and the followers are
    /// read at each check, so the rules follow their updates.
    /// </summary>
    public class StartCopyingRulesFactory : IStartCopyingRulesFactory
    {
        private readonly IFollowerRepository _followerRepository;

        public StartCopyingRulesFactory(IFollowerRepository followerRepository)
        {
            _followerRepository = followerRepository;
        }

        public IReadOnlyList<StartCopyRule> CreateRules(IStrategyProvider strategyProvider)
        {
            return new[]
            {
                new StartCopyRule(StartCopyRuleKind.CopyFollowingIsEnabled, RuleResult.Warning, a => a.IsFollowingEnabledInGroup),
                new StartCopyRule(StartCopyRuleKind.AccountMarkingTypeIsNotNetted, RuleResult.Warning,
                    a => a.AccountType != AccountType.Netted && a.AccountType != AccountType.SpreadBetting && !a.IsFakeSpreadBetting),
                new StartCopyRule(StartCopyRuleKind.AccountTypeIsNotDemo, RuleResult.Warning, a => a.IsLive || strategyProvider.Details?.IsLive != true),
                new StartCopyRule(StartCopyRuleKind.AccountLeverageIsNotLessThanTheLeverageOfCopiedStrategy, RuleResult.Warning,
                    a => strategyProvider.Details == null || a.Leverage >= strategyProvider.Details.Leverage),
                // Another of the user's accounts copies the strategy already; the selected one may still start.
                new StartCopyRule(StartCopyRuleKind.IsFollowingOwnCopyingStrategy, RuleResult.Warning, a => !CopyingFollowers(strategyProvider).Any()),
                new StartCopyRule(StartCopyRuleKind.SelectedAccountAlreadyCopiesThisStrategyProvider, RuleResult.Error,
                    a => !CopyingFollowers(strategyProvider).Any(f => IsCopiedFrom(f, a))),
            };
        }

        private IEnumerable<IFollower> CopyingFollowers(IStrategyProvider strategyProvider)
        {
            // The query is lazy and runs again on every call, so each check sees the repository's
            // current followers. Followers without a strategy provider drop out through the null
            // ID.
            return _followerRepository.Followers.Where(f => f.StrategyProvider?.Id == strategyProvider.Id &&
                                                            f.FollowerStatus != FollowerStatus.Closed && f.FollowerStatus != FollowerStatus.Removed);
        }

        private static bool IsCopiedFrom(IFollower follower, ICIdTraderAccount account)
        {
            // Uses the same three-field test as ParentAccountCheckingService, so any change to
            // what counts as a parent has to be made in both places.
            var parent = follower.ParentAccountParameters;
            return parent.HasValue && parent.Value.TraderLogin == account.TraderLogin && parent.Value.PlantId == account.PlantId &&
                   parent.Value.Environment == account.Environment;
        }
    }
}
