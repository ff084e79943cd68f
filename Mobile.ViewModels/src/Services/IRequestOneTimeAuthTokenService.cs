/*
 * Asynchronously requests a one-time auth token when needed and returns it as a string; the
 * request is cancellable.
 */
using System.Threading.Tasks;

using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Services
{
    public interface IRequestOneTimeAuthTokenService
    {
        Task<string> RequestIfNeeded(IPublicCancellationToken publicCancellationToken);
    }
}
