/*
 * Sealed selector item that wraps one trader account, set once in the constructor, in the same
 * shape as BrokerAccountSelectorItem.
 */
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public sealed class ParentAccountItem : IAccountSelectorItem
    {
        public ParentAccountItem(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }
}
