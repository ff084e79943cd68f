/*
 * Returns a trader account through Get, with readiness reported by the inherited ready-status
 * contract.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.ViewModels.Services.Accounts
{
    public interface ISwitchToLiveAccountProvider : IReadyStatusProvider
    {
        ICIdTraderAccount Get();
    }
}
