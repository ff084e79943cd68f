/*
 * Listens for copying being started, stopped or restarted, and after each one asks the all-brokers
 * accounts repository for a balance update. All three events funnel into one async handler that
 * only logs failures, so a failed request never reaches the event source. Subscribed in the
 * constructor and unsubscribed in Dispose.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Copy.Followers.Account
{
    /// <summary>
    /// Starting, stopping or restarting a copy moves money between a parent account and its
    /// follower, so each of them asks the server for fresh balances of all linked accounts.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyAccountsBalanceUpdatingService))]
    public class CopyAccountsBalanceUpdatingService : ICopyAccountsBalanceUpdatingService, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CopyAccountsBalanceUpdatingService));
        private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
        private readonly ICopyingManagementEventSource _copyingManagementEventSource;

        public CopyAccountsBalanceUpdatingService(IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
            ICopyingManagementEventSource copyingManagementEventSource)
        {
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
            _copyingManagementEventSource = copyingManagementEventSource;
            _copyingManagementEventSource.CopyingStarted += OnCopyingStarted;
            _copyingManagementEventSource.CopyingStopped += OnCopyingChanged;
            _copyingManagementEventSource.CopyingRestarted += OnCopyingChanged;
        }

        public void Dispose()
        {
            _copyingManagementEventSource.CopyingStarted -= OnCopyingStarted;
            _copyingManagementEventSource.CopyingStopped -= OnCopyingChanged;
            _copyingManagementEventSource.CopyingRestarted -= OnCopyingChanged;
        }

        /// <summary>
        /// The deposit is dropped; a start triggers the same refresh as a stop or restart.
        /// </summary>
        private void OnCopyingStarted(long followerId, decimal deposit)
        {
            OnCopyingChanged(followerId);
        }

        /// <summary>
        /// async void lets the event handler return at once; without the try/catch an exception
        /// would be rethrown outside any awaiting caller.
        /// </summary>
        private async void OnCopyingChanged(long followerId)
        {
            try
            {
                // Passes no cancellation, so Dispose does not stop a request already in flight.
                await _accountsFromAllBrokersRepository.RequestBalanceUpdatingAsync(PublicCancellationToken.None);
            }
            catch (Exception ex)
            {
                // Only the message is logged; the follower id is context here and plays no part in
                // the request itself.
                _logger.Warn($"Balance update after a copying change of follower {followerId} failed: {ex.Message}");
            }
        }
    }
}
