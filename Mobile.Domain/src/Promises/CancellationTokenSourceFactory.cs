/*
 * Returns a new, independent CancellationTokenSource on every call. The factory keeps no reference
 * to it, so the caller owns and disposes it.
 */
using System.Threading;

namespace Mobile.Domain.Promises
{
    public sealed class CancellationTokenSourceFactory : ICancellationTokenSourceFactory
    {
        public CancellationTokenSource Create()
        {
            return new CancellationTokenSource();
        }
    }
}
