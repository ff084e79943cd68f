/*
 * Persists the last logged-in trader: the user id from the logged-in user service, plus the broker
 * name and trader login from the current trader account. It writes once at construction and again
 * on each current-account change, and skips the write whenever either source is null. Dispose
 * detaches the change handler.
 */
using System;
using Mobile.Domain.Account;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.User;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(ILastLoggedUserPersistenceMonitor))]
    public class LastLoggedUserPersistenceMonitor : IDisposable, ILastLoggedUserPersistenceMonitor
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LastLoggedUserPersistenceMonitor));
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly ILastLoggedUserPersistenceService _lastLoggedUserPersistenceService;
        private readonly ICurrentTraderAccountProvider _loggedInTraderAccountProvider;

        public LastLoggedUserPersistenceMonitor(ICurrentTraderAccountProvider loggedInTraderAccountProvider,
            ILastLoggedUserPersistenceService lastLoggedUserPersistenceService,
            ICIdLoggedInUserService cIdLoggedInUserService)
        {
            _loggedInTraderAccountProvider = loggedInTraderAccountProvider;
            _lastLoggedUserPersistenceService = lastLoggedUserPersistenceService;
            _cIdLoggedInUserService = cIdLoggedInUserService;

            // The initial write covers an account that was already set before the monitor was
            // created, which the change event alone would miss.
            UpdatePersistedValueIfNeeded();

            _loggedInTraderAccountProvider.CurrentTraderAccountChanged += UpdatePersistedValueIfNeeded;
        }

        private void UpdatePersistedValueIfNeeded()
        {
            var traderAccount = _loggedInTraderAccountProvider.CurrentTraderAccount;
            // A null account or a null user leaves the previously persisted value untouched rather
            // than clearing it.
            if (traderAccount is null)
                return;

            var cIdUserProfile = _cIdLoggedInUserService.LoggedInUser;
            if (cIdUserProfile is null)
                return;

            // Only the trader login is logged after the write; the user id and broker name are
            // not.
            _lastLoggedUserPersistenceService.SetLastLoggedTraderInfo(cIdUserProfile.UserId, traderAccount.BrokerName, traderAccount.TraderLogin);
            _logger.Info($"Updated login: {traderAccount.TraderLogin}");
        }

        public void Dispose()
        {
            _loggedInTraderAccountProvider.CurrentTraderAccountChanged -= UpdatePersistedValueIfNeeded;
        }
    }
}
