/*
 * Client transaction request kinds; Withdraw, listed first, is the default zero value.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Messaging.Messages.Client
{
    public enum TransactionRequestType
    {
        Withdraw,
        Deposit
    }
}
