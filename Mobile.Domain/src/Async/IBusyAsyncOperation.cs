/*
 * Reports IsBusy with a change event; TryStartAsync returns a bool from its task.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public interface IBusyAsyncOperation
    {
        event Action IsBusyChanged;
        Task<bool> TryStartAsync();
        bool IsBusy { get; }
    }
}
