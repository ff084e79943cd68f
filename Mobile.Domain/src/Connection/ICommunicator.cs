using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Tasks;

namespace Mobile.Domain.Connection
{
    /// <summary>
    /// Sends requests over one connection and delivers the events the server pushes on it.
    /// </summary>
    public interface ICommunicator : IReadyStatusProvider, IRequestSender, IRequestAsPromiseSender
    {
        Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken)
            where TResponse : class;

        Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken)
            where TResponse : class;

        /// <summary>Disposing the result unregisters the callback.</summary>
        IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback);

        void UnregisterCallback<TResponse>(Action<TResponse, string> callback);
    }
}
