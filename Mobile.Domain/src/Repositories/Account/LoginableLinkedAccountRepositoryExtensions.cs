/*
 * Adds a helper that first waits for the repository to be ready and then looks up an account by
 * login.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Extensions;

namespace Mobile.Domain.Repositories.Account
{
    public static class LoginableLinkedAccountRepositoryExtensions
    {
        /// <summary>Waits until the accounts are loaded; null when none has the login.</summary>
        public static async Task<ICIdTraderAccount> GetTraderAccountAsync(this ILoginableLinkedAccountRepository repository,
            long traderLogin, IPublicCancellationToken cancellationToken)
        {
            await repository.ReadyAsync(cancellationToken);
            // The login-only overload is used, so plant, environment and broker do not narrow the
            // match.
            return repository.FindTraderAccount(traderLogin);
        }
    }
}
