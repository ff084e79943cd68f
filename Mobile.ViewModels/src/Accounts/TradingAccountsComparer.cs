/*
 * Orders trading account view models for display by comparing the accounts they wrap through a
 * chain of criteria, where the first criterion that differs decides. The current trader account
 * comes first, then other accounts of its broker, then the remaining brokers by title. Within
 * those, visible accounts come before hidden ones, live before not live, and named before unnamed,
 * then by name or login. Two criteria read the current account from the injected provider, so a
 * collection sorted with this comparer must be resorted when that account changes.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.Domain.User;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;

namespace Mobile.ViewModels.Accounts
{
    [Export(typeof (ITradingAccountsComparer))]
    public class TradingAccountsComparer : ITradingAccountsComparer
    {
        readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;

        public TradingAccountsComparer(ICurrentTraderAccountProvider currentTraderAccountProvider)
        {
            _currentTraderAccountProvider = currentTraderAccountProvider;
        }

        public int Compare(ITradingAccountViewModel leftViewModel, ITradingAccountViewModel rightViewModel)
        {
            // A null on either side throws instead of being given a position in the order.
            if (leftViewModel == null || rightViewModel == null)
                throw new ArgumentNullException();

            var leftAccount = leftViewModel.CIdTraderAccountInMainThread;
            var rightAccount = rightViewModel.CIdTraderAccountInMainThread;

            int result;
            if (TryCompare(IsCurrentUser, leftAccount, rightAccount, out result))
                return result;

            // Группирую по брокерам
            if (TryCompare(IsCurrentBroker, leftAccount, rightAccount, out result))
                return result;

            if (TryCompare(leftAccount.BrokerTitle, rightAccount.BrokerTitle, out result))
                return result;

            if (TryCompare(account => !account.IsHidden, leftAccount, rightAccount, out result))
                return result;

            if (TryCompare(account => account.IsLive, leftAccount, rightAccount, out result))
                return result;

            if (TryCompare(account => account.AccountName.HasChars(), leftAccount, rightAccount, out result))
                return result;

            // Reached only when both accounts have a name or both lack one, so checking the left
            // one is enough; unnamed pairs fall back to login order.
            if (!leftAccount.AccountName.HasChars())
                return leftAccount.TraderLogin.CompareTo(rightAccount.TraderLogin);

            // Named accounts compare ordinally and ignore case, so "abc" and "ABC" tie.
            return string.Compare(leftAccount.AccountName, rightAccount.AccountName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Puts accounts that satisfy the predicate first: left true and right false gives
        /// false.CompareTo(true) = -1, so the left account comes first. Returns false when both
        /// agree, so the caller moves on to the next criterion.
        /// </summary>
        static bool TryCompare(Func<ICIdTraderAccount, bool> predicate, ICIdTraderAccount leftAccount, ICIdTraderAccount rightAccount, out int compareResult)
        {
            var leftResult = predicate(leftAccount);
            var rightResult = predicate(rightAccount);

            compareResult = rightResult.CompareTo(leftResult);

            return compareResult != 0;
        }

        static bool TryCompare(IComparable left, IComparable right, out int compareResult)
        {
            compareResult = left.CompareTo(right);

            return compareResult != 0;
        }

        bool IsCurrentUser(ICIdTraderAccount account)
        {
            // With no current account, the null-conditional yields null, and the account's login
            // is compared against that null.
            return _currentTraderAccountProvider.CurrentTraderAccount?.TraderLogin == account.TraderLogin;
        }

        bool IsCurrentBroker(ICIdTraderAccount account)
        {
            return _currentTraderAccountProvider.CurrentTraderAccount?.BrokerTitle == account.BrokerTitle;
        }
    }
}
