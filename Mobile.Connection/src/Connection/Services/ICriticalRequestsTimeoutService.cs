/*
 * Is notified each time a server request has been sent.
 */
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.Services
{
    public interface ICriticalRequestsTimeoutService
    {
        void OnRequestSent(IServerRequest request);
    }
}
