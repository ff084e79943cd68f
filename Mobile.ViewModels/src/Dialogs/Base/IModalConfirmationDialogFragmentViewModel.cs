/*
 * Modal confirmation dialog fragment that exposes only its analytics screen id.
 */
namespace Mobile.ViewModels.Dialogs.Base
{
    public interface IModalConfirmationDialogFragmentViewModel
    {
        string AnalyticScreenId { get; }
    }
}
