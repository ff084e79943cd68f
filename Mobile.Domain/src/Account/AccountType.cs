/*
 * Trader account kinds: BetTrading is an alias for SpreadBetting (2), and the two unknown cases
 * take the negative values -1 and -2.
 */
namespace Mobile.Domain.Account
{
    public enum AccountType
    {
        Hedged,
        Netted,
        SpreadBetting,
        KASSAGATE,
        Lots,
        BetTrading = SpreadBetting,
        UnknownOrNone = -1,
        UnknownLegacyAccount = -2
    }
}
