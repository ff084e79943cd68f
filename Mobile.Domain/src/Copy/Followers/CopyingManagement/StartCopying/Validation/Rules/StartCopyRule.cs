using System;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// A start copy condition on the selected account: ends in its failure result when the check does not hold for
    /// the account, in Success when it holds or no account is selected.
    /// </summary>
    public sealed class StartCopyRule : IStartCopyRule
    {
        private readonly RuleResult _failure;
        private readonly Func<ICIdTraderAccount, bool> _holds;

        public StartCopyRule(StartCopyRuleKind ruleKind, RuleResult failure, Func<ICIdTraderAccount, bool> holds)
        {
            RuleKind = ruleKind;
            _failure = failure;
            _holds = holds;
        }

        public StartCopyRuleKind RuleKind { get; }

        public RuleResult Result { get; private set; }

        public void Check(ICIdTraderAccount account)
        {
            Result = account == null || _holds(account) ? RuleResult.Success : _failure;
        }
    }
}
