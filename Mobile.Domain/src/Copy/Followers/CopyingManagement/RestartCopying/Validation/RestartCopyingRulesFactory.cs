/*
 * Builds restart rules by asking the start factory for the rules of the follower's strategy
 * provider, then filtering them by rule kind while keeping the remaining rules in their original
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    /// <summary>
    /// The start rules of the follower's strategy, less those about copying it already: the follower restarted is
    /// that copy.
    /// </summary>
    public class RestartCopyingRulesFactory : IRestartCopyingRulesFactory
    {
        private readonly IStartCopyingRulesFactory _startCopyingRulesFactory;

        public RestartCopyingRulesFactory(IStartCopyingRulesFactory startCopyingRulesFactory)
        {
            _startCopyingRulesFactory = startCopyingRulesFactory;
        }

        public IReadOnlyList<StartCopyRule> CreateRules(IFollower follower)
        {
            // Example: StartCopyingRulesFactory makes six rules, the two kinds below are dropped,
            // and four remain. ToArray fixes the filtered list once, so the filter does not run
            // again on each read. A null StrategyProvider is passed to the start factory as it is.
            return _startCopyingRulesFactory.CreateRules(follower.StrategyProvider)
                .Where(r => r.RuleKind != StartCopyRuleKind.IsFollowingOwnCopyingStrategy &&
                            r.RuleKind != StartCopyRuleKind.SelectedAccountAlreadyCopiesThisStrategyProvider)
                .ToArray();
        }
    }
}
