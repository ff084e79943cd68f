using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Partner
{
    /// <summary>
    ///     That service requests from a server whether a current user has a partner/IB
    /// </summary>
    public interface IRequestPartnerStatusService : IReadyStatusProvider
    {
        /// <summary>
        /// Returns a promise; subscribe to Completed or Cancelled to get the outcome.
        /// </summary>
        IPromise<ServerResult> Request();
    }
}
