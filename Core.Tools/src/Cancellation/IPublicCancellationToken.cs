using System;
using System.Threading;

namespace Core.Tools.Cancellation
{
    /// <summary>
    /// Represents a wrapper around <see cref="System.Threading.CancellationToken"/> that provides additional exception information.
    /// </summary>
    public interface IPublicCancellationToken
    {
        bool IsCanceled { get; }
        /// <summary>
        /// Raised once cancellation happens; subscribe or Register to react to it.
        /// </summary>
        event Action Canceled;

        CancellationToken SystemThreadingToken { get; } 
        /// <summary>
        /// Disposing the returned registration removes the callback.
        /// </summary>
        CancellationTokenRegistration Register(Action callback);
        void ThrowIfCancellationRequested();
    }
}
