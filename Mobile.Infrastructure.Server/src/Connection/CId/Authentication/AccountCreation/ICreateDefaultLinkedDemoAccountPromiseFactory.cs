/*
 * Creates a cancellable promise whose result is an authentication action result for creating the
 * default linked demo account.
 */
using System.Threading;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public interface ICreateDefaultLinkedDemoAccountPromiseFactory
    {
        IPromise<AuthenticationActionResult> Create(CancellationToken cancellationToken);
    }
}
