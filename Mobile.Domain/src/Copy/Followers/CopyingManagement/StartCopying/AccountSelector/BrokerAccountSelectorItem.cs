/*
 * Selector item that wraps one trader account, stored as given in the constructor and exposed
 * read-only.
 */
using System;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public class BrokerAccountSelectorItem : IAccountSelectorItem
    {
        public BrokerAccountSelectorItem(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }
}
