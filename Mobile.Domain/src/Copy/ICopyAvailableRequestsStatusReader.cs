using System;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy
{
    public interface ICopyAvailableRequestsStatusReader
    {
        AvailableStatus Status { get; }

        event Action StatusChanged;

        /// <summary>
        /// Completes once the status is at least the given one.
        /// </summary>
        Task WaitForStatus(AvailableStatus status, CancellationToken cancellationToken);
    }
}
