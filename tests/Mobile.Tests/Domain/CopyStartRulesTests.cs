/*
 * Runs the start-copy and restart-copy validators with the real rule factories, fed with fakes
 * built on DispatchProxy for the strategy, accounts, followers and follower repository. Each test
 * puts an account on a shared Selection, then reads CanStartCopy and the kinds in ViolatedRules.
 * Account conditions show up as violated rules but leave CanStartCopy true. An existing copy of
 * the strategy on the same account turns it false. The repository reads the follower list each
 * time it is enumerated, so followers added after a validator is built are still seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories.Collections;
using Xunit;

namespace Mobile.Tests.Domain
{
    /// <summary>The start and restart copy conditions, through the validators and rule factories the container builds.</summary>
    public class CopyStartRulesTests
    {
        /// <summary>
        /// The strategy is live with leverage 100. The default account leverage of 200 meets it,
        /// and 50 does not.
        /// </summary>
        private static readonly IStrategyProvider Strategy = Fake.Of<IStrategyProvider>(("Id", 7L),
            ("Details", Fake.Of<IStrategyProviderDetails>(("IsLive", true), ("Leverage", 100m))));

        /// <summary>
        /// Backs the fake repository's enumeration. It is an instance field and xUnit creates a new
        /// class instance per test, so each test starts with no followers.
        /// </summary>
        private readonly List<IFollower> _followers = new List<IFollower>();
        private readonly Selection _selection = new Selection();

        /// <summary>
        /// Built anew on each read. GetEnumerator is answered through a Func, so every enumeration
        /// reads the current contents of _followers rather than a snapshot.
        /// </summary>
        private IFollowerRepository Repository => Fake.Of<IFollowerRepository>(("Followers", Fake.Of<IRepositoryItems<IFollower>>(
            ("GetEnumerator", (Func<object[], object>)(_ => _followers.GetEnumerator())))));

        /// <summary>
        /// Sets the account on the selection directly, without raising SelectedAccountChanged. The
        /// same repository instance goes to both the rules factory and the validator.
        /// </summary>
        private ICanStartCopyValidator StartValidator(ICIdTraderAccount account)
        {
            _selection.SelectedAccount = account;
            var repository = Repository;
            return new CanStartCopyValidator(Strategy, _selection, new StartCopyingRulesFactory(repository), repository);
        }

        /// <summary>
        /// The defaults describe an account that passes every rule, and each parameter turns one
        /// condition off. Login 5, plant "p" and environment "live" match the parent account of
        /// Follower(5).
        /// </summary>
        private static ICIdTraderAccount Account(bool live = true, bool following = true, AccountType type = AccountType.Hedged, int leverage = 200)
            => Fake.Of<ICIdTraderAccount>(("TraderLogin", 5L), ("PlantId", "p"), ("Environment", "live"), ("IsLive", live),
                ("IsFollowingEnabledInGroup", following), ("AccountType", type), ("Leverage", leverage));

        /// <summary>
        /// The follower is active and copies Strategy. Its parent account is identified by plant,
        /// environment and login, so login 5 matches the default Account and login 6 does not.
        /// </summary>
        private static IFollower Follower(long login) => Fake.Of<IFollower>(("Id", 1L), ("StrategyProvider", Strategy),
            ("FollowerStatus", FollowerStatus.Active), ("ParentAccountParameters", (ParentAccountParameters?)new ParentAccountParameters("p", "live", login)));

        [Fact]
        public void An_eligible_account_breaks_no_rule()
        {
            var validator = StartValidator(Account());

            Assert.True(validator.CanStartCopy);
            Assert.Empty(validator.ViolatedRules);
        }

        [Fact]
        public void Account_conditions_warn_without_blocking()
        {
            // Each call breaks exactly one account condition and reports exactly that one rule
            // kind.
            Assert.Equal(new[] { StartCopyRuleKind.CopyFollowingIsEnabled }, Kinds(StartValidator(Account(following: false))));
            Assert.Equal(new[] { StartCopyRuleKind.AccountMarkingTypeIsNotNetted }, Kinds(StartValidator(Account(type: AccountType.Netted))));
            Assert.Equal(new[] { StartCopyRuleKind.AccountTypeIsNotDemo }, Kinds(StartValidator(Account(live: false))));
            Assert.Equal(new[] { StartCopyRuleKind.AccountLeverageIsNotLessThanTheLeverageOfCopiedStrategy }, Kinds(StartValidator(Account(leverage: 50))));
            // Breaking all four conditions at once still allows starting, so these rules warn
            // rather than block.
            Assert.True(StartValidator(Account(false, false, AccountType.Netted, 50)).CanStartCopy);
        }

        [Fact]
        public void Copying_the_strategy_already_blocks_the_same_account_only()
        {
            // A follower of the strategy on another login (6) is reported as following it already,
            // but it does not block.
            _followers.Add(Follower(6));
            var validator = StartValidator(Account());
            Assert.True(validator.CanStartCopy);
            Assert.Equal(new[] { StartCopyRuleKind.IsFollowingOwnCopyingStrategy }, Kinds(validator));

            // Login 5 now copies the strategy too. Select raises SelectedAccountChanged before the
            // same validator is read again, and the validator then reports an Error rule and
            // blocks.
            _followers.Add(Follower(5));
            _selection.Select(Account());
            Assert.False(validator.CanStartCopy);
            Assert.Contains(validator.ViolatedRules, r => r.RuleKind == StartCopyRuleKind.SelectedAccountAlreadyCopiesThisStrategyProvider && r.Result == RuleResult.Error);
        }

        [Fact]
        public void Restarting_the_follower_is_not_blocked_by_its_own_copy_but_by_account_conditions()
        {
            // The follower being restarted is itself the copy on login 5. The restart rules do not
            // count it as a blocking copy, so only the leverage warning remains (50 is below 100).
            var follower = Follower(5);
            _followers.Add(follower);
            _selection.SelectedAccount = Account(leverage: 50);
            var repository = Repository;
            var validator = new CanRestartCopyValidator(follower, _selection, new RestartCopyingRulesFactory(new StartCopyingRulesFactory(repository)), repository);

            Assert.True(validator.CanStartCopy);
            Assert.Equal(new[] { StartCopyRuleKind.AccountLeverageIsNotLessThanTheLeverageOfCopiedStrategy }, Kinds(validator));
        }

        private static StartCopyRuleKind[] Kinds(ICanStartCopyValidator validator) => validator.ViolatedRules.Select(r => r.RuleKind).ToArray();

        /// <summary>
        /// Selected-account provider for these tests. Setting the property leaves the event silent,
        /// while Select sets the account and then raises the event.
        /// </summary>
        private sealed class Selection : ISelectedAccountProvider
        {
            public ICIdTraderAccount SelectedAccount { get; set; }

            public event Action SelectedAccountChanged;

            public void Select(ICIdTraderAccount account)
            {
                SelectedAccount = account;
                SelectedAccountChanged?.Invoke();
            }
        }

        /// <summary>Answers the named getters and methods; the default of the return type for the rest.</summary>
        public class Fake : DispatchProxy
        {
            /// <summary>
            /// Maps a member name to its answer. A getter is keyed without its get_ prefix and a
            /// method by its plain name. Of sets this map right after creation.
            /// </summary>
            private Dictionary<string, Func<object[], object>> _answers;

            /// <summary>
            /// A plain value is wrapped in a function that returns it. A value that is already a
            /// Func&lt;object[], object&gt; becomes the answer itself and is called with the call's
            /// arguments. Duplicate member names make ToDictionary throw.
            /// </summary>
            public static T Of<T>(params (string Member, object Value)[] answers) where T : class
            {
                var fake = Create<T, Fake>();
                ((Fake)(object)fake)._answers = answers.ToDictionary(a => a.Member, a => a.Value as Func<object[], object> ?? (_ => a.Value));
                return fake;
            }

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // Property getters are matched by property name and methods by name alone, so
                // overloads share one answer.
                var name = targetMethod.Name.StartsWith("get_") ? targetMethod.Name.Substring(4) : targetMethod.Name;
                if (_answers.TryGetValue(name, out var answer))
                {
                    return answer(args);
                }

                // Members with no answer return a default: a new zero value for value types, and
                // null for reference types and void.
                var type = targetMethod.ReturnType;
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }
    }
}
