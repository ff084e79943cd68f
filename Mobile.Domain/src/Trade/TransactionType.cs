namespace Mobile.Domain.Trade
{
    /// <summary>
    /// Direction of a balance transaction on the account.
    /// </summary>
    public enum TransactionType
    {
        Deposit,
        Withdrawal
    }
}
