/*
 * Wraps a factory of private cancellation tokens so that each request cancels the previous token
 * before creating a new one, and returns only the public side of the new token.
 */
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Instrumentation.Cancellation
{
    /// <summary>Hands out one live token at a time: asking for a new one cancels the one before.</summary>
    public class SingularCancellationTokenProvider : ISingularCancellationTokenProvider
    {
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private IPrivateCancellationToken _current;

        public SingularCancellationTokenProvider(IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public IPublicCancellationToken CancelExistedAndCreateNew()
        {
            // The previous token is cancelled before it is replaced, so any work still holding the
            // old public token sees the cancellation as soon as a newer request starts.
            _current?.Cancel();
            _current = _privateCancellationTokenFactory.Create();
            return _current.PublicToken;
        }

        public void Dispose()
        {
            // After Dispose the last token is cancelled and cleared. A later call to
            // CancelExistedAndCreateNew still works and simply creates a fresh token.
            _current?.Cancel();
            _current = null;
        }
    }
}
