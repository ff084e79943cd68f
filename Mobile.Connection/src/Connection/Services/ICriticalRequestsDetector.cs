/*
 * Decides whether a given request object counts as critical.
 */
namespace Mobile.Connection.Connection.Services
{
    public interface ICriticalRequestsDetector
    {
        bool IsCriticalRequest(object request);
    }
}
