/*
 * Asynchronously renames a trader account or flips its hidden flag; both calls take a cancellation
 * token, and the service reports readiness through IReadyStatusProvider.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using System.Threading.Tasks;

namespace Mobile.Domain.Account
{
    public interface ICIdTraderAccountEditService : IReadyStatusProvider
    {
        Task UpdateAccountNameAsync(ICIdTraderAccount cIdTraderAccount, string accountName, IPublicCancellationToken cancellationToken);
        Task ToggleIsHiddenAsync(ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken);
    }
}
