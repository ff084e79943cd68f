/*
 * Orders copy account selector items by a fixed chain of criteria, each consulted only when all
 * earlier ones tie. Items on the current broker's plant come first. Ties are then broken by broker
 * title, then by plant id, then broker items precede other items, then the account matching the
 * current login on the current broker comes first. Trader logins decide last. AreDifferent reports
 * whether one criterion separates the pair and, if so, supplies its comparison result.
 */
using System;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector
{
    [Export(InstanceKind.Singleton, typeof(ICopyAccountSelectorItemViewModelComparer))]
    public sealed class CopyAccountSelectorItemViewModelComparer : ICopyAccountSelectorItemViewModelComparer
    {
        public int Compare(
            ICopyAccountSelectorItemViewModel leftItem,
            ICopyAccountSelectorItemViewModel rightItem,
            IBrokerConfiguration brokerConfiguration,
            ITradingAccountInfo tradingAccountInfo)
        {
            // The same item instance always compares equal, without reading any account data.
            if (ReferenceEquals(leftItem, rightItem))
            {
                return 0;
            }

            var leftAccount = leftItem.Account;
            var rightAccount = rightItem.Account;

            var currentBrokerConfigurationPlantId = brokerConfiguration.PlantId;
            var currentBrokerConfigurationName = brokerConfiguration.ImmutableSimplifiedName;
            var loginValue = tradingAccountInfo.Login;

            if (BrokerUsedForRegistrationComparison(out var eqByName))
            {
                return eqByName;
            }

            if (BrokerNameComparison(out var eq))
            {
                return eq;
            }

            if (BrokerPlantComparison(out var eqByPlant))
            {
                return eqByPlant;
            }

            if (BrokerComparison(out var comparer))
            {
                return comparer;
            }

            if (TraderAccountUsedForRegistrationWithBrowsingBrokerComparison(out var eqLogin))
            {
                return eqLogin;
            }

            return leftAccount.TraderLogin.CompareTo(rightAccount.TraderLogin);

            bool BrokerUsedForRegistrationComparison(out int compareResult)
            {
                // The arguments are swapped on purpose: for bools false sorts before true, so
                // comparing right's flag with left's puts the matching item first. Example: left
                // on the current plant and right not gives false.CompareTo(true) = -1, so left
                // sorts earlier.
                return AreDifferent(rightAccount.PlantId == currentBrokerConfigurationPlantId,
                    leftAccount.PlantId == currentBrokerConfigurationPlantId,
                    out compareResult);
            }

            bool BrokerNameComparison(out int compareResult)
            {
                return AreDifferent(leftAccount.BrokerTitle,
                    rightAccount.BrokerTitle,
                    out compareResult);
            }

            bool BrokerPlantComparison(out int compareResult)
            {
                return AreDifferent(leftAccount.PlantId,
                    rightAccount.PlantId,
                    out compareResult);
            }

            bool BrokerComparison(out int compareResult)
            {
                // Uses the same swap as the plant check, so a broker item sorts before a
                // non-broker item.
                return AreDifferent(rightItem is IBrokerAccountSelectorItemViewModel,
                    leftItem is IBrokerAccountSelectorItemViewModel,
                    out compareResult);
            }

            bool TraderAccountUsedForRegistrationWithBrowsingBrokerComparison(out int compareResult)
            {
                // The names are crosswise: leftDiff describes the right account and rightDiff the
                // left one. That again makes an account matching both login and broker name sort
                // first.
                var leftDiff = rightAccount.TraderLogin == loginValue && rightAccount.BrokerName == currentBrokerConfigurationName;
                var rightDiff = leftAccount.TraderLogin == loginValue && leftAccount.BrokerName == currentBrokerConfigurationName;

                return AreDifferent(leftDiff,
                    rightDiff,
                    out compareResult);
            }
        }

        private static bool AreDifferent<TResult>(
            TResult leftResult,
            TResult rightResult,
            out int compareResult) where TResult : IComparable<TResult>, IEquatable<TResult>
        {
            // Equal values return false with 0, so the caller falls through to the next criterion;
            // CompareTo runs only when the values differ.
            if (leftResult.Equals(rightResult))
            {
                compareResult = 0;
                return false;
            }

            compareResult = leftResult.CompareTo(rightResult);
            return true;
        }
    }
}
