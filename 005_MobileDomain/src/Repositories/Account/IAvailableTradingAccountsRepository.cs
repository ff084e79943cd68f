using System;

namespace Mobile.Domain.Repositories.Account
{
    public interface IAvailableTradingAccountsRepository
    {
    }
}
