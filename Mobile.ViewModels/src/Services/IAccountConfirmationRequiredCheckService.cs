/*
 * Decides whether account confirmation is required, given whether the broker account uses OAuth.
 */
namespace Mobile.ViewModels.Services
{
    public interface IAccountConfirmationRequiredCheckService
    {
        bool IsAccountConfirmationRequired(bool isOAuthBrokerAccount);
    }
}
