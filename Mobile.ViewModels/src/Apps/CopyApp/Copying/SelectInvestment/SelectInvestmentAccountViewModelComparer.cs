/*
 * Orders account rows in three stages, and each stage decides the order only when it finds a
 * difference. Live accounts come before non-live ones. Then accounts with a name come before
 * unnamed ones, and names sort in ordinal order. Finally trader logins sort in ascending order.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    [Export(InstanceKind.SingleInstance, typeof(ISelectInvestmentAccountViewModelComparer))]
    public sealed class SelectInvestmentAccountViewModelComparer : ISelectInvestmentAccountViewModelComparer
    {
        public int Compare(ISelectInvestmentAccountViewModel left, ISelectInvestmentAccountViewModel right)
        {
            // Null rows are rejected with an exception rather than being sorted to one end.
            if (left == null || right == null)
                throw new ArgumentNullException();

            int compareIsLive = CompareIsLive(left, right);
            if (compareIsLive != 0)
                return compareIsLive;

            int compareAccountName = CompareAccountName(left, right);
            if (compareAccountName != 0)
                return compareAccountName;

            return CompareLogin(left, right);
        }

        private static int CompareIsLive(ISelectInvestmentAccountViewModel left, ISelectInvestmentAccountViewModel right)
        {
            bool leftIsLive = left.AccountViewModel.Account.IsLive;
            bool rightIsLive = right.AccountViewModel.Account.IsLive;

            if (leftIsLive == rightIsLive)
                return 0;

            // Reached only when the flags differ. If left is live and right is not, both operands
            // are false, so the result is -1 and left goes first. If left is not live, the result
            // is 1.
            return (leftIsLive == false || rightIsLive) ? 1 : -1;
        }

        private static int CompareLogin(ISelectInvestmentAccountViewModel left, ISelectInvestmentAccountViewModel right)
        {
            long leftLogin = left.AccountViewModel.Account.TraderLogin;
            long rightLogin = right.AccountViewModel.Account.TraderLogin;

            // Ascending order, for example login 1001 before 1002. This is the final tie-breaker,
            // and it returns 0 only when the logins are equal.
            return leftLogin.CompareTo(rightLogin);
        }

        private static int CompareAccountName(ISelectInvestmentAccountViewModel left, ISelectInvestmentAccountViewModel right)
        {
            string leftAccountName = left.AccountViewModel.Account.AccountName;
            string rightAccountName = right.AccountViewModel.Account.AccountName;

            bool leftAccountNameIsNullOrEmpty = string.IsNullOrEmpty(leftAccountName);
            bool rightAccountNameIsNullOrEmpty = string.IsNullOrEmpty(rightAccountName);

            // A null or empty name sorts after any non-empty name.
            if (leftAccountNameIsNullOrEmpty && rightAccountNameIsNullOrEmpty == false)
                return 1;

            if (leftAccountNameIsNullOrEmpty == false && rightAccountNameIsNullOrEmpty)
                return -1;

            // When both names are null or empty, string.Compare still places null before "", so
            // the login decides only between two nulls or two empty strings.
            return string.Compare(leftAccountName, rightAccountName, StringComparison.Ordinal);
        }
    }
}
