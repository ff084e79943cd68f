/*
 * Declares the owning side of a cancellation: this side can cancel, and it hands out a public
 * token and a System.Threading token for others to observe.
 */
using System.Threading;

namespace Core.Tools.Cancellation
{
    public interface IPrivateCancellationToken
    {
        IPublicCancellationToken PublicToken { get; }
        CancellationToken SystemThreadingToken { get; }
        bool IsCanceled { get; }
        void Cancel();
        void TryCancel();
    }
}
