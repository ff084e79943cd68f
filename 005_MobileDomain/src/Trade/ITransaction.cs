using System;

namespace Mobile.Domain.Trade
{
    public interface ITransaction
    {
        ChangeBalanceType ChangeBalanceType { get; }
    }
}
