/*
 * Lets callers wait on an object's IAsyncInitialization task without knowing whether it has one.
 * For any other object, including null, the pattern match fails and the returned task completes at
 * once.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure
{
    public static class InitializationExtensions
    {
        public static async Task AwaitInitializationIfNeededAsync(this object dataContext)
        {
            if (dataContext is IAsyncInitialization asyncInitialization)
            {
                await asyncInitialization.Initialization;
            }
        }

        public static async Task AwaitInitializationIfNeededAsync(this object dataContext, IPublicCancellationToken cancellationToken)
        {
            if (dataContext is IAsyncInitialization asyncInitialization)
            {
                // The wait goes through ContinueInBackgroundWhenCancelled and then
                // HandleCancellation, using the caller's token.
                await asyncInitialization.Initialization.ContinueInBackgroundWhenCancelled(cancellationToken).HandleCancellation();
            }
        }
    }
}
