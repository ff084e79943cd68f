/*
 * Two position-keeping modes, hedged or netted.
 */
namespace Mobile.Domain.Account
{
    public enum PositionType
    {
        Hedged,
        Netted
    }
}
