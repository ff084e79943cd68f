/*
 * Finds the follower's linked trader account by login, environment and plant. It looks the account
 * up again whenever the repository's ready state changes or any account is updated. The provider
 * is ready only while the account is found, so GetAsync waits until a lookup succeeds.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Domain.Copy.Followers
{
    /// <summary>
    /// The linked trader account that copies for the follower (same login, environment and plant); ready once
    /// the linked accounts are loaded and hold that account.
    /// </summary>
    public sealed class FollowerAccountProvider : ReadyStatusProviderBase, IFollowerAccountProvider
    {
        private readonly IFollower _follower;
        private readonly ILoginableLinkedAccountRepository _accountRepository;

        public FollowerAccountProvider(IFollower follower, ILoginableLinkedAccountRepository accountRepository)
        {
            _follower = follower;
            _accountRepository = accountRepository;
            // Handlers are attached before the first lookup, and Dispose detaches both of them.
            _accountRepository.IsReadyChanged += Update;
            _accountRepository.AccountUpdated += OnAccountUpdated;
            Update();
        }

        public ICIdTraderAccount Account { get; private set; }

        public async Task<ICIdTraderAccount> GetAsync(IPublicCancellationToken cancellationToken)
        {
            // Cancellation is passed to ReadyAsync. Account is read after the wait, so it reflects
            // the latest lookup.
            await this.ReadyAsync(cancellationToken);
            return Account;
        }

        /// <summary>
        /// Every account update leads to a full lookup, even for unrelated accounts, because the
        /// argument is ignored.
        /// </summary>
        private void OnAccountUpdated(ICIdTraderAccount account) => Update();

        private void Update()
        {
            // While the repository is not ready the lookup is skipped and Account is null.
            Account = _accountRepository.IsReady
                ? _accountRepository.FindTraderAccount(_follower.TraderLogin, _follower.Environment, _follower.PlantId)
                : null;
            // Readiness follows the lookup: if the account disappears later, IsReady becomes false
            // again.
            IsReady = Account != null;
        }

        public void Dispose()
        {
            _accountRepository.IsReadyChanged -= Update;
            _accountRepository.AccountUpdated -= OnAccountUpdated;
        }
    }
}
