/*
 * Contract for a disposable source of account selector items. Listeners subscribe to ItemsChanged
 * and owners call Dispose.
 */
using System;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers.Account
{
    public interface ICopyAccountSelectorItemsRepository : IDisposable
    {
        IRepositoryItems<IAccountSelectorItem> Items { get; }

        event Action ItemsChanged;
    }
}
