/*
 * Returns an error message for a dialog text value it is given.
 */
namespace Mobile.ViewModels.Validation.Dialogs
{
    public interface IDialogTextValidator
    {
        string GetErrorMessage(string value);
    }
}
