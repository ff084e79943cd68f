/*
 * Sends a request and returns a promise of its outcome and response; the optional token can cancel
 * it.
 */
using System.Threading;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Connection
{
    public interface IRequestAsPromiseSender
    {
        IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null);
    }
}
