/*
 * Declares how a CId connection plus a public cancellation token becomes either a connect promise
 * or an awaitable connection result.
 */
namespace Mobile.Infrastructure.Server.Connections.CId
{
    using Domain.CId;
    using Domain.Promises;
    using Core.Tools.Cancellation;
    using System.Threading.Tasks;

    public interface ICIdConnectPromiseFactory
    {
        IPromise<PromiseResult> Create(ICIdConnection connection, IPublicCancellationToken publicCancellationToken);

        /// <summary>
        /// The 120-second limit is carried only by the method name, since no timeout parameter is
        /// passed.
        /// </summary>
        Task<ConnectionResult> ConnectWith120SecondsTimeout(ICIdConnection connection, IPublicCancellationToken token);
    }
}
