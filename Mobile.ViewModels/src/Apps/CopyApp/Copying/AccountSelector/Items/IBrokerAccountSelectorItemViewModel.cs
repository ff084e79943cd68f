/*
 * Copy account selector item that exposes a display title and the trader account it stands for.
 * Implementers must be disposable.
 */
using System;
using System.Threading.Tasks;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items
{
    public interface IBrokerAccountSelectorItemViewModel : IViewModel, ICopyAccountSelectorItemViewModel, IDisposable
    {
        string Title { get; }
        Domain.CId.Account.ICIdTraderAccount Account { get; }
    }
}
