/*
 * Executes a GET for a URL and yields a string, on a caller-chosen TaskScheduler.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Connection.Http
{
    public interface IHttpGetRequestService
    {
        Task<string> Execute(string url, TaskScheduler taskScheduler, IPublicCancellationToken publicCancellationToken);
    }
}
