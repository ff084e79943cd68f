/*
 * Fetches linked accounts as a cancellable task, optionally including sub-accounts, and reports
 * readiness through the ready-status contract.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.Linking
{
    public interface ICIdAccountLinkingService : IReadyStatusProvider
    {
        Task<CIdGetLinkedAccountsResult> GetListAsync(bool returnSubAccounts, IPublicCancellationToken publicCancellationToken);
    }
}
