/*
 * Asynchronously builds a follower context for a follower id, taking a cancellation token.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context
{
    public interface IFollowerContextFactory
    {
        Task<IFollowerContext> CreateAsync(long followerId, IPublicCancellationToken cancellationToken);
    }
}
