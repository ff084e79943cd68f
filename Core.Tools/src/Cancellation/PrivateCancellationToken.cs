using System;
using System.Threading;

namespace Core.Tools.Cancellation
{
    /// <summary>
    /// The owner's side of a cancellation: it cancels, and hands out PublicToken to observers.
    /// </summary>
    public class PrivateCancellationToken : IPrivateCancellationToken
    {
        private readonly CancellationTokenSource _source = new CancellationTokenSource();

        public PrivateCancellationToken()
        {
            PublicToken = new PublicCancellationToken(_source.Token);
        }

        public IPublicCancellationToken PublicToken { get; }

        public CancellationToken SystemThreadingToken => _source.Token;

        public bool IsCanceled => _source.IsCancellationRequested;

        public void Cancel()
        {
            _source.Cancel();
        }

        /// <summary>
        /// Cancels unless already canceled; exceptions thrown by the callbacks are swallowed.
        /// </summary>
        public void TryCancel()
        {
            if (IsCanceled)
            {
                return;
            }

            try
            {
                _source.Cancel();
            }
            catch (AggregateException)
            {
            }
        }
    }
}
