/*
 * Reasons an account creation can fail, as passed to ICreateAccountController.Failed.
 */
namespace Mobile.Domain.Account
{
    public enum CreateAccountError
    {
        DepositCurrencyInvalid,
        Other,
        ConnectionIsNotEstablished
    }
}
