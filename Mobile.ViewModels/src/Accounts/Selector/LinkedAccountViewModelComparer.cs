/*
 * Orders linked accounts by a chain of keys, each consulted only when every earlier key ties.
 * Accounts of the last logged-in user's broker come first, then broker titles in ascending order.
 * Live accounts come before others and named accounts before unnamed ones. Any remaining tie is
 * broken by ordinal title order. The comparer is a singleton that reads the last-user broker title
 * on every comparison, so its order follows that service's current value.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    using System;
    using Core.Container.Attributes;
    using Core.Tools.Extensions;
    using Domain.CId.Account;
    using Instrumentation.Collections.Sorting;
    using Services;

    [Export(InstanceKind.Singleton, typeof(ILinkedAccountViewModelComparer))]
    public class LinkedAccountViewModelComparer : ItemsComparerBase<ILinkedAccountViewModel>, ILinkedAccountViewModelComparer
    {
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;

        public LinkedAccountViewModelComparer(ILastLoggedInUserInformationService lastLoggedInUserInformationService)
        {
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
        }

        protected override int CompareNotNullValues(ILinkedAccountViewModel x, ILinkedAccountViewModel y)
        {
            if (TryCompare(IsCurrentBroker, x, y, out var compareResult))
            {
                return compareResult;
            }

            // BrokerTitle is compared through IComparable.CompareTo, which for strings is
            // culture-sensitive, unlike the ordinal comparison applied to titles at the end.
            if (TryCompare(x.Account.NotNull().BrokerTitle, y.Account.NotNull().BrokerTitle, out compareResult))
            {
                return compareResult;
            }

            if (TryCompare(account => account.IsLive, x, y, out compareResult))
            {
                return compareResult;
            }

            if (TryCompare(account => account.HasName, x, y, out compareResult))
            {
                return compareResult;
            }

            return string.CompareOrdinal(x.Title, y.Title);
        }

        private static bool TryCompare(Func<ILinkedAccountViewModel, bool> predicate, ILinkedAccountViewModel leftAccount, ILinkedAccountViewModel rightAccount, out int compareResult)
        {
            var leftValue = predicate(leftAccount);
            var rightValue = predicate(rightAccount);
            // The operands are reversed so that true sorts first: x true and y false gives
            // false.CompareTo(true), which is -1, placing x before y.
            compareResult = rightValue.CompareTo(leftValue);
            return compareResult != 0;
        }

        private static bool TryCompare(IComparable left, IComparable right, out int compareResult)
        {
            compareResult = left.CompareTo(right);
            return compareResult != 0;
        }

        private bool IsCurrentBroker(ILinkedAccountViewModel account)
        {
            return _lastLoggedInUserInformationService.BrokerTitle == account.Account.NotNull().BrokerTitle;
        }
    }
}
