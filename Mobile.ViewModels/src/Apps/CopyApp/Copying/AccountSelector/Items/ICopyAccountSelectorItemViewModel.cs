/*
 * Minimal selector item: a display title and its trader account, with change notification and
 * disposal.
 */
using Mobile.Domain.CId.Account;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items
{
    public interface ICopyAccountSelectorItemViewModel : INotifyPropertyChanged, IDisposable
    {
        string Title { get; }
        ICIdTraderAccount Account { get; }
    }
}
