/*
 * Navigable view model shown as a dialog; it adds no members.
 */
using Mobile.ViewModels.Base;
namespace Mobile.ViewModels.Dialogs.Base
{
    public interface IDialogViewModel : INavigatableViewModel
    {
    }
}
