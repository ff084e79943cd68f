using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy
{
    public interface ICopyAvailableRequestsStatusReader
    {
        /// <summary>
        /// Completes once the status is at least the given one.
        /// </summary>
        Task WaitForStatus(AvailableStatus status, CancellationToken cancellationToken);
    }
}
