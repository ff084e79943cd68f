/*
 * Checks an email string and returns the error message text for it.
 */
namespace Mobile.ViewModels.Validation
{
    public interface IEmailValidator
    {
        string TryToGetErrorMessage(string email);
    }
}
