/*
 * Asynchronously shares a trader account with another party or revokes that access; each call
 * takes a cancellation token, and readiness is reported through IReadyStatusProvider.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using System.Threading.Tasks;

namespace Mobile.Domain.Account
{
    public interface IAccountSharingService : IReadyStatusProvider
    {
        Task ShareAccount(ICIdTraderAccount account, string shareWith, IPublicCancellationToken publicCancellationToken);
        Task RevokeAccountAccess(ICIdTraderAccount account, IPublicCancellationToken cancellationToken);
    }
}
