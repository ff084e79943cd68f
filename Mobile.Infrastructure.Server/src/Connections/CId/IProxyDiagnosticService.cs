/*
 * Checks proxy status through any sender that issues requests as promises, yielding a string
 * result and taking a standard CancellationToken.
 */
using System.Threading;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connections.CId
{
    public interface IProxyDiagnosticService
    {
        IPromise<ValuePromiseResult<string>> CheckProxyStatusAsync(IRequestAsPromiseSender connection, CancellationToken cancellationToken);
    }
}
