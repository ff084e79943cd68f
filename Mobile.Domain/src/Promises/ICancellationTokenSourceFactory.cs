/*
 * Creates CancellationTokenSource instances.
 */
using System.Threading;

namespace Mobile.Domain.Promises
{
    public interface ICancellationTokenSourceFactory
    {
        CancellationTokenSource Create();
    }
}
