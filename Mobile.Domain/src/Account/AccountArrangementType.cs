/*
 * Account arrangement kinds: Hedged is an alias for Hedging, so both equal 0, and Netting is 1.
 */
namespace Mobile.Domain.Account
{
    public enum AccountArrangementType
    {
        Hedging,
        Hedged = Hedging,
        Netting
    }
}
