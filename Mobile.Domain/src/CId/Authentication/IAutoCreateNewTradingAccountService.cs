/*
 * Declares creating a new trading account as a cancellable promise of an authentication result,
 * alongside ready status.
 */
using System;

namespace Mobile.Domain.CId.Authentication
{
    public interface IAutoCreateNewTradingAccountService : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {
        Mobile.Domain.Promises.IPromise<Mobile.Domain.Connection.AuthenticationActionResult> CreateAccount(System.Threading.CancellationToken cancellationToken);
    }
}
