/*
 * Holds separate lists of allowed deposit currencies for demo and live accounts, and
 * RefreshCurrencies reloads them asynchronously.
 */
using Mobile.Domain.Application.Ready;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Domain.Account
{
    public interface ICreateAccountAllowedCurrenciesRepository : IReadyStatusProvider
    {
        List<string> DemoAllowedDepositCurrencies { get; }
        List<string> LiveAllowedDepositCurrencies { get; }
        Task RefreshCurrencies();
    }
}
