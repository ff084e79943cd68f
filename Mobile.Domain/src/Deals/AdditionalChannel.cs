/*
 * Extra channels a deal can carry. Shared is another name for SharedAccount.
 */
namespace Mobile.Domain.Deals
{
    public enum AdditionalChannel
    {
        CrossBroker = 0,
        SharedAccount = 1,
        Shared = SharedAccount
    }
}
