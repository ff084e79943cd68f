namespace Mobile.Domain.Account
{
    /// <summary>
    /// Hedged is the zero value and the value Reset restores.
    /// </summary>
    public enum AccountType
    {
        Hedged,
        Netted,
        SpreadBetting,
        KASSAGATE,
        Lots
    }
}
