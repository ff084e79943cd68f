/*
 * A wrapper over a CancellationToken that exposes only observing members: its state, a Canceled
 * event, callback registration and the throw check.
 */
using System;
using System.Threading;

namespace Core.Tools.Cancellation
{
    /// <summary>
    /// The side of a cancellation that can only be observed. None is never canceled.
    /// </summary>
    public class PublicCancellationToken : IPublicCancellationToken
    {
        /// <summary>
        /// Wraps CancellationToken.None, so its Canceled event never fires.
        /// </summary>
        public static readonly IPublicCancellationToken None = new PublicCancellationToken(CancellationToken.None);

        private readonly CancellationToken _token;

        public PublicCancellationToken(CancellationToken token)
        {
            _token = token;
            // Subscribes once, at construction. Canceled handlers then run through the token's
            // callback, on the thread that triggers the cancellation.
            _token.Register(() => Canceled?.Invoke());
        }

        public bool IsCanceled => _token.IsCancellationRequested;

        public event Action Canceled;

        public CancellationToken SystemThreadingToken => _token;

        public CancellationTokenRegistration Register(Action callback)
        {
            return _token.Register(callback);
        }

        public void ThrowIfCancellationRequested()
        {
            _token.ThrowIfCancellationRequested();
        }
    }
}
