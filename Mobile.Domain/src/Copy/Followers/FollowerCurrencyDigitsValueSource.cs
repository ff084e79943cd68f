/*
 * Gives the deposit currency's digit count from the follower's parent account. The base class
 * finds the account and invalidates on its updates, so the value is 0 until the account is found.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Domain.Copy.Followers
{
    public class FollowerCurrencyDigitsValueSource : FollowerParentAccountValueSource<int>, IFollowerCurrencyDigitsValueSource
    {
        public FollowerCurrencyDigitsValueSource(IFollower follower, IParentAccountsRepository parentAccountsRepository)
            : base(follower, parentAccountsRepository)
        {
        }

        protected override int GetValue(ICIdTraderAccount account) => account.DepositCurrencyDigits;
    }
}
