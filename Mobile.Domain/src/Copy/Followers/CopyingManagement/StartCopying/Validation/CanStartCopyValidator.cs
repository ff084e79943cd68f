/*
 * Checks a fixed list of start-copy rules against the selected account and publishes the rules
 * that did not succeed. The constructor runs one check before subscribing, so ViolatedRules is
 * never null. Every later trigger calls the same check, which reruns all the rules and raises
 * Updated. Dispose detaches the three handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    /// <summary>
    /// Checks the start copy rules against the selected account again whenever the account, the copied item or the
    /// followers change.
    /// </summary>
    public class CanStartCopyValidator : ICanStartCopyValidator
    {
        /// <summary>
        /// Only subscribed to. The public constructor passes the strategy provider here, and the
        /// restart subclass passes the follower.
        /// </summary>
        private readonly IRepositoryItemWithId _copiedItem;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IFollowerRepository _followerRepository;
        private readonly IReadOnlyList<StartCopyRule> _rules;

        public CanStartCopyValidator(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider,
            IStartCopyingRulesFactory rulesFactory, IFollowerRepository followerRepository)
            : this(strategyProvider, selectedAccountProvider, rulesFactory.CreateRules(strategyProvider), followerRepository)
        {
        }

        /// <summary>
        /// Protected so that subclasses can supply their own rule list; the public constructor
        /// builds the list from the start factory.
        /// </summary>
        protected CanStartCopyValidator(IRepositoryItemWithId copiedItem, ISelectedAccountProvider selectedAccountProvider,
            IReadOnlyList<StartCopyRule> rules, IFollowerRepository followerRepository)
        {
            _copiedItem = copiedItem;
            _selectedAccountProvider = selectedAccountProvider;
            _followerRepository = followerRepository;
            _rules = rules;
            // Runs before any handler is attached, so the results exist from construction on,
            // although Updated has no listeners yet.
            Check();
            _copiedItem.Updated += Check;
            _selectedAccountProvider.SelectedAccountChanged += Check;
            _followerRepository.Followers.Changed += Check;
        }

        /// <summary>
        /// Warnings never block; only an Error result makes this false. Example: a leverage warning
        /// alone leaves it true, but the error for an account that already copies the strategy
        /// makes it false.
        /// </summary>
        public bool CanStartCopy => ViolatedRules.All(r => r.Result != RuleResult.Error);

        public IReadOnlyList<IStartCopyRule> ViolatedRules { get; private set; }

        public event Action Updated;

        private void Check()
        {
            var account = _selectedAccountProvider.SelectedAccount;
            foreach (var rule in _rules)
            {
                // Every rule is rerun, even when only one input changed, and the selected account
                // is passed on as is, even when it is null.
                rule.Check(account);
            }

            // Collects warnings and errors in rule order. ToArray takes a snapshot, so later
            // checks do not change a list that was already handed out.
            ViolatedRules = _rules.Where(r => r.Result != RuleResult.Success).ToArray();
            Updated.Raise();
        }

        /// <summary>
        /// Must be called, because the three sources keep references to Check, and so to this
        /// validator, until the handlers are removed.
        /// </summary>
        public void Dispose()
        {
            _copiedItem.Updated -= Check;
            _selectedAccountProvider.SelectedAccountChanged -= Check;
            _followerRepository.Followers.Changed -= Check;
        }
    }
}
