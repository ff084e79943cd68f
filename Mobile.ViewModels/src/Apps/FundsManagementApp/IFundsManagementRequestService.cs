/*
 * Sends demo withdrawal and deposit requests with an amount and a comment; each returns a boolean
 * result, and the service also reports readiness.
 */
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public interface IFundsManagementRequestService : IReadyStatusProvider
    {
        Task<bool> SendWithdrawalDemoAsync(decimal amount, string comment);

        Task<bool> SendDepositDemoAsync(decimal amount, string comment);
    }
}
