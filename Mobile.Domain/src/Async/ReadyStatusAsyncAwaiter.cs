using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Async
{
    /// <summary>
    /// Waits until every given provider is ready at the same time. Each provider is awaited in
    /// turn, then all are checked again, and the loop repeats if any has become not ready
    /// meanwhile. For example, with A then B: A is awaited, then B, and if A dropped while waiting
    /// on B the loop runs again. An empty array returns at once.
    /// </summary>
    public static class ReadyStatusAsyncAwaiter
    {
        /// <summary>
        /// Same loop as the public-token overload, but taking a system CancellationToken.
        /// </summary>
        [Obsolete]
        public static async Task ReadyAsync(CancellationToken cancellationToken,
                                             params IReadyStatusProvider[] providers)
        {
            // Re-checks all providers after each pass, because one awaited earlier may have become
            // not ready while later ones were awaited.
            while (!providers.All(provider => provider.IsReady))
            {
                foreach (var p in providers)
                {
                    await p.ReadyAsync(cancellationToken);
                }
            }
        }

        public static async Task ReadyAsync(IPublicCancellationToken cancellationToken,
                                             params IReadyStatusProvider[] providers)
        {
            while (!providers.All(provider => provider.IsReady))
            {
                foreach (var p in providers)
                {
                    await p.ReadyAsync(cancellationToken);
                }
            }
        }
    }
}
