/*
 * Gives the deposit currency name from the follower's parent account. The base class finds the
 * account and invalidates on its updates, so the value is null until the account is found.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    public class FollowerCurrencyNameValueSource : FollowerParentAccountValueSource<string>, IFollowerCurrencyNameValueSource
    {
        public FollowerCurrencyNameValueSource(IFollower follower, IParentAccountsRepository parentAccountsRepository)
            : base(follower, parentAccountsRepository)
        {
        }

        protected override string GetValue(ICIdTraderAccount account) => account.DepositCurrency;
    }
}
