/*
 * Initialization starts explicitly with a cancellation token, and IsInitialized answers
 * synchronously.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Async
{
    public interface IAsyncInitializationObject
    {
        bool IsInitialized { get; }

        Task Initialize(IPublicCancellationToken cancellationToken);
    }
}
