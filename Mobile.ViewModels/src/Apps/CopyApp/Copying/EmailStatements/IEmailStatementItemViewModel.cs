/*
 * Checkbox tree item for a trader account, plus a settable IsCheckedCanRefresh flag with change
 * notification.
 */
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Controls.CheckBoxTree;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public interface IEmailStatementItemViewModel : IDetailsCheckBoxTreeItemViewModel, INotifyPropertyChanged
    {
        ICIdTraderAccount TraderAccount { get; }
 
        bool IsCheckedCanRefresh { get; set; }
    }
}
