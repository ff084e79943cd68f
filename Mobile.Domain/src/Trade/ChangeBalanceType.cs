namespace Mobile.Domain.Trade
{
    /// <summary>
    /// Why the balance changed. The IntroducingBroker* changes are the partner's earnings from the traders
    /// it introduced.
    /// </summary>
    public enum ChangeBalanceType
    {
        Deposit,
        Withdrawal,
        DepositReward,
        IntroducingBrokerCommission,
        IntroducingBrokerRebate
    }
}
