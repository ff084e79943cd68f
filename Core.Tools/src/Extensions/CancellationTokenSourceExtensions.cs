/*
 * Cancels a token source and then disposes it, so cancellation callbacks run before the source is
 * released.
 */
using System.Threading;

namespace Core.Tools.Extensions
{
    public static class CancellationTokenSourceExtensions
    {
        public static void CancelAndDispose(this CancellationTokenSource cancellationTokenSource)
        {
            cancellationTokenSource.Cancel();
            cancellationTokenSource.Dispose();
        }
    }
}
