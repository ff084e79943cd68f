/*
 * Adds two ways to send a request on top of ICommunicator: a promise of the response, or a task
 * typed to the expected response and bounded by a timeout. Both take a public cancellation token.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Promises;

namespace Mobile.Domain.CId.Authentication
{
    /// <summary>
    /// The communicator of the main CId connection.
    /// </summary>
    public interface ICIdCommunicator : ICommunicator
    {
        IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// TResponse must be a reference type.
        /// </summary>
        Task<RequestResult<TResponse>> SendRequestAsTaskWithTimeout<TResponse>(object request, TimeSpan timeout, IPublicCancellationToken cancellationToken)
            where TResponse : class;
    }
}
