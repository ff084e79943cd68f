using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Partner;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Partners
{
    /// <summary>
    /// Asks the server to make the user a partner. The server protocol here has no message for
    /// that request, so every request fails and the caller shows that the service is unavailable.
    /// </summary>
    public sealed class RequestPartnerStatusService : ReadyStatusProviderBase, IRequestPartnerStatusService
    {
        public RequestPartnerStatusService()
        {
            IsReady = true;
        }

        public IPromise<ServerResult> Request()
        {
            return Promise.WithResult(new ServerResult(false));
        }
    }
}
