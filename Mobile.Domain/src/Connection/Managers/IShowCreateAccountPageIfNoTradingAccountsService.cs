/*
 * Ready-status and disposable service whose response to navigation events callers can switch off
 * and back on.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Managers;
using Mobile.Domain.Repositories.Account;
using System;
using System.Linq;

namespace Mobile.Domain.Connection.Managers
{
    public interface IShowCreateAccountPageIfNoTradingAccountsService : IReadyStatusProvider, IDisposable
    {
        void StopRespondingToNavigationEvents();

        void StartRespondingToNavigationEvents();

    }
}
