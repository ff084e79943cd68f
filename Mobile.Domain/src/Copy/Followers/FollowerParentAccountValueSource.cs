/*
 * Base for values read from a follower's parent account. The constructor subscribes to the
 * repository's ready changes and tries at once to find the account; from then on the value follows
 * the account's Updated event. Subclasses supply only GetValue, and Dispose detaches both
 * handlers.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Extensions;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers
{
    /// <summary>
    /// A value read from the follower's parent account; the default value until that account is
    /// found, and invalidated whenever the account is updated.
    /// </summary>
    public abstract class FollowerParentAccountValueSource<T> : AbstractValueSource<T>, IDisposable
    {
        private readonly IFollower _follower;
        private readonly IParentAccountsRepository _parentAccountsRepository;
        /// <summary>
        /// Set on the first successful lookup and kept for the object's life; later ready changes
        /// never replace it.
        /// </summary>
        private ICIdTraderAccount _account;

        protected FollowerParentAccountValueSource(IFollower follower, IParentAccountsRepository parentAccountsRepository)
            : base(ThreadKind.Main)
        {
            _follower = follower;
            _parentAccountsRepository = parentAccountsRepository;
            // Subscribing and then trying at once covers both a repository that is already ready
            // and one that becomes ready later.
            _parentAccountsRepository.IsReadyChanged += TryFetchParentAccount;
            TryFetchParentAccount();
        }

        /// <summary>
        /// default(T) until the account is found, so 0 for int and null for string.
        /// </summary>
        public override T Value => _account == null ? default : GetValue(_account);

        protected abstract T GetValue(ICIdTraderAccount account);

        private void TryFetchParentAccount()
        {
            // A lookup that returns null leaves _account null, so the next IsReadyChanged retries
            // it.
            if (_account != null || _parentAccountsRepository.IsNotReady())
                return;

            _account = _parentAccountsRepository.FindParentAccount(_follower);
            if (_account == null)
                return;

            _account.Updated += Invalidate;
            // Invalidates once so observers swap the default for the real value.
            Invalidate();
        }

        public void Dispose()
        {
            if (_account != null)
                _account.Updated -= Invalidate;
            _parentAccountsRepository.IsReadyChanged -= TryFetchParentAccount;
        }
    }
}
